// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class GD
{
    public static Resource Load(string path) => throw new NotImplementedException();
    public static T Load<T>(string path) where T : class => throw new NotImplementedException();
    public static void Print(string what) => throw new NotImplementedException();
    public static void Print(params object[] what) => throw new NotImplementedException();
    public static void PrintErr(string what) => throw new NotImplementedException();
    public static void PrintErr(params object[] what) => throw new NotImplementedException();
}
