// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class TextureRect : Control
{
    public Texture2D Texture { get; set; }
    public Texture2D GetTexture() => Texture;
    public void SetTexture(Texture2D texture) => Texture = texture;
}
