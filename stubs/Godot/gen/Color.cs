// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Color
{
    public Color(float r, float g, float b, float a = 1f) { }
    public Color(Color c, float a = 1f) { }
    public Color(uint rgba) { }
    public Color(ulong rgba) { }
    public Color(string code) { }
    public Color(string code, float alpha) { }
    public float A;
}
