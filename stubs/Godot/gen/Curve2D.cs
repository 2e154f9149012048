// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Curve2D : Resource
{
    public int PointCount { get; set; }
    public float GetBakedLength() => throw new NotImplementedException();
    public int GetPointCount() => PointCount;
    public Vector2 GetPointPosition(int idx) => throw new NotImplementedException();
}
