// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Rect2
{
    public Vector2 Size { get; set; }
    public bool HasPoint(Vector2 point) => throw new NotImplementedException();
}
