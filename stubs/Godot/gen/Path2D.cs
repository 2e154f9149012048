// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Path2D : Node2D
{
    public Curve2D Curve { get; set; }
    public Curve2D GetCurve() => Curve;
}
