// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CircleShape2D : Shape2D
{
    public float Radius { get; set; }
    public void SetRadius(float radius) => Radius = radius;
}
