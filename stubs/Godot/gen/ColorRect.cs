// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ColorRect : Control
{
    public Color Color { get; set; }
    public void SetColor(Color color) => Color = color;
}
