// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class GD
{
    public static string Join(byte[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(int[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(long[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(float[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(double[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(string[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Color[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector2[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector2I[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector3[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector3I[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector4[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static string Join(Vector4I[] instance, string delimiter = ", ") => throw new NotImplementedException();
    public static Resource Load(string path) => throw new NotImplementedException();
    public static T Load<T>(string path) where T : class => throw new NotImplementedException();
    public static void Print(string what) => throw new NotImplementedException();
    public static void Print(params object[] what) => throw new NotImplementedException();
    public static void PrintErr(string what) => throw new NotImplementedException();
    public static void PrintErr(params object[] what) => throw new NotImplementedException();
}
