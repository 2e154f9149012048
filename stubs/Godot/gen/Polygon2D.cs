// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Polygon2D : Node2D
{
    public Color Color { get; set; }
    public Vector2[] Polygon { get; set; }
    public void SetColor(Color color) => Color = color;
    public void SetPolygon(Vector2[] polygon) => Polygon = polygon;
    public void SetPolygon(ReadOnlySpan<Vector2> polygon) => throw new NotImplementedException();
}
