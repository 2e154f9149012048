// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Vector2I
{
    public Vector2I(int x, int y) { }
    public int X;
    public int Y;
    public static bool operator ==(Vector2I left, Vector2I right) => throw new NotImplementedException();
    public static bool operator !=(Vector2I left, Vector2I right) => throw new NotImplementedException();
}
