// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Transform2D
{
    public Transform2D(Vector2 xAxis, Vector2 yAxis, Vector2 originPos) { }
    public Transform2D(float xx, float xy, float yx, float yy, float ox, float oy) { }
    public Transform2D(float rotation, Vector2 origin) { }
    public Transform2D(float rotation, Vector2 scale, float skew, Vector2 origin) { }
}
