// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class Time
{
    public static string GetDatetimeStringFromSystem(bool utc = false, bool useSpace = false) => throw new NotImplementedException();
    public static ulong GetTicksMsec() => throw new NotImplementedException();
}
