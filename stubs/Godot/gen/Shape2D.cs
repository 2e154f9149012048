// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Shape2D : Resource
{
    public Rect2 GetRect() => throw new NotImplementedException();
}
