// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CollisionPolygon2D : Node2D
{
    public Vector2[] Polygon { get; set; }
    public Vector2[] GetPolygon() => Polygon;
}
