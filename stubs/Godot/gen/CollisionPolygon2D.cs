// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CollisionPolygon2D : Node2D
{
    public Vector2[] GetPolygon() => throw new NotImplementedException();
}
