// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class Engine
{
    public static int MaxFps { get; set; }
    public static void SetMaxFps(int maxFps) => MaxFps = maxFps;
}
