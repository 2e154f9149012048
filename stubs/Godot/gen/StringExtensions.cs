// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class StringExtensions
{
    public static string GetStringFromUtf8(byte[] bytes) => throw new NotImplementedException();
    public static string TrimSuffix(string instance, string suffix) => throw new NotImplementedException();
}
