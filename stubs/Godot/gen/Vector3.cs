// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Vector3
{
    public Vector3(float x, float y, float z) { }
}
