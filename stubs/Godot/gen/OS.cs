// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class OS
{
    public static bool HasFeature(string tagName) => throw new NotImplementedException();
    public static Error ShellOpen(string uri) => throw new NotImplementedException();
}
