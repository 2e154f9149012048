// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Polygon2D : Node2D
{
    public void SetColor(Color color) => throw new NotImplementedException();
    public void SetPolygon(Vector2[] polygon) => throw new NotImplementedException();
    public void SetPolygon(ReadOnlySpan<Vector2> polygon) => throw new NotImplementedException();
}
