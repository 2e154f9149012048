// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Texture2D : Texture
{
    public int GetHeight() => throw new NotImplementedException();
    public Image GetImage() => throw new NotImplementedException();
    public Vector2 GetSize() => throw new NotImplementedException();
    public int GetWidth() => throw new NotImplementedException();
}
