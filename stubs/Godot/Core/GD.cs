// Stand-in for the Godot engine: GD, printing and loading.
using System;
using System.Linq;

namespace Godot;

public static class GD
{
    public static void Print(string what) => Console.WriteLine(what);

    public static void PrintErr(string what) => Console.Error.WriteLine(what);

    public static T Load<T>(string path) where T : class => ResourceLoader.Load<T>(path);

    public static string Join(this int[] instance, string delimiter = ", ") => string.Join(delimiter, instance);
}

public static class StringExtensions
{
    public static string GetStringFromUtf8(this byte[] bytes) => System.Text.Encoding.UTF8.GetString(bytes);

    public static string TrimSuffix(this string instance, string suffix) => instance.EndsWith(suffix) ? instance[..^suffix.Length] : instance;
}

public static class ProjectSettings
{
    /// <summary>The folder of project.godot (res://).</summary>
    internal static string ProjectPath { get; set; } = ".";

    /// <summary>The user data folder (user://); GODOT_USER_DATA points it elsewhere.</summary>
    internal static string UserPath { get; set; } = ".";

    /// <summary>Turns a res:// or user:// path into a path on this machine.</summary>
    internal static string GlobalizePath(string path) =>
        path.StartsWith("res://") ? System.IO.Path.Combine(ProjectPath, path[6..]) :
        path.StartsWith("user://") ? System.IO.Path.Combine(UserPath, path[7..]) : path;
}

public struct Callable
{
    internal Delegate Delegate { get; private set; }

    public static Callable From<T0, T1>(Action<T0, T1> action) => new() { Delegate = action };
}
