// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ShapeCast2D : Node2D
{
    public Vector2 TargetPosition { get; set; }
    public GodotObject GetCollider(int index) => throw new NotImplementedException();
    public bool IsColliding() => throw new NotImplementedException();
}
