// Stand-in for the Godot engine: the operating system, the display and the clock. There is no
// screen: the window's size, mode and vsync are values held in memory, and opening an address
// prints it.
using System;

namespace Godot;

public static class OS
{
    /// <summary>The feature tags of a debug run on this machine (no "release" or export tags).</summary>
    private static readonly string[] _features = ["pc", "linux", "64", "x86_64", "debug"];

    public static bool HasFeature(string tagName) => Array.IndexOf(_features, tagName) >= 0;

    public static Error ShellOpen(string uri)
    {
        Console.WriteLine($"OS.ShellOpen: {uri}");
        return Error.Ok;
    }
}

public static class Engine
{
    public static int MaxFps { get; set; }

    public static void SetMaxFps(int maxFps) => MaxFps = maxFps;
}

public static class Time
{
    private static readonly System.Diagnostics.Stopwatch _started = System.Diagnostics.Stopwatch.StartNew();

    public static ulong GetTicksMsec() => (ulong)_started.ElapsedMilliseconds;

    public static string GetDatetimeStringFromSystem(bool utc = false, bool useSpace = false) =>
        (utc ? DateTime.UtcNow : DateTime.Now).ToString(useSpace ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-ddTHH:mm:ss");
}

public static class DisplayServer
{
    private static Vector2I _windowSize = new(1280, 720);

    internal static WindowMode Mode { get; private set; }

    internal static VSyncMode VSync { get; private set; } = VSyncMode.Enabled;

    internal static Vector2I WindowPosition { get; private set; }

    public static float ScreenGetRefreshRate(int screen = -1) => 60f;

    public static Rect2I ScreenGetUsableRect(int screen = -1) => new(new Vector2I(0, 0), new Vector2I(1920, 1080));

    public static Vector2I WindowGetSize(int windowId = 0) => _windowSize;

    public static void WindowSetSize(Vector2I size, int windowId = 0)
    {
        if (size == _windowSize) return;

        _windowSize = size;
        SceneTree.Current?.Root.RaiseSizeChanged();
    }

    public static WindowMode WindowGetMode(int windowId = 0) => Mode;

    public static void WindowSetMode(WindowMode mode, int windowId = 0) => Mode = mode;

    public static void WindowSetPosition(Vector2I position, int windowId = 0) => WindowPosition = position;

    public static void WindowSetVsyncMode(VSyncMode vsyncMode, int windowId = 0) => VSync = vsyncMode;

    public enum VSyncMode : long
    {
        Disabled = 0,
        Enabled = 1,
        Adaptive = 2,
    }

    public enum WindowMode : long
    {
        Windowed = 0,
        Fullscreen = 3,
        ExclusiveFullscreen = 4,
    }
}
