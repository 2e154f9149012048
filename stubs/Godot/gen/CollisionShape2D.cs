// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CollisionShape2D : Node2D
{
    public Shape2D Shape { get; set; }
    public Shape2D GetShape() => Shape;
    public void SetShape(Shape2D shape) => Shape = shape;
}
