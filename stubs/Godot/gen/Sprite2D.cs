// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Sprite2D : Node2D
{
    public bool FlipH { get; set; }
    public Vector2 Offset { get; set; }
    public Texture2D Texture { get; set; }
    public Texture2D GetTexture() => Texture;
    public void SetFlipH(bool flipH) => FlipH = flipH;
    public void SetOffset(Vector2 offset) => Offset = offset;
    public void SetTexture(Texture2D texture) => Texture = texture;
}
