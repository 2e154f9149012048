// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Sprite2D : Node2D
{
    public Texture2D Texture { get; set; }
    public Texture2D GetTexture() => throw new NotImplementedException();
    public void SetFlipH(bool flipH) => throw new NotImplementedException();
    public void SetOffset(Vector2 offset) => throw new NotImplementedException();
    public void SetTexture(Texture2D texture) => throw new NotImplementedException();
}
