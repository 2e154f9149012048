// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CanvasModulate : Node2D
{
    public Color Color { get; set; }
    public void SetColor(Color color) => Color = color;
}
