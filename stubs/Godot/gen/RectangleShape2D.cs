// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class RectangleShape2D : Shape2D
{
    public Vector2 Size { get; set; }
    public void SetSize(Vector2 size) => Size = size;
}
