// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class GpuParticles2D : Node2D
{
    public bool Emitting { get; set; }
    public double Lifetime { get; set; }
    public Material ProcessMaterial { get; set; }
    public Texture2D Texture { get; set; }
    public void SetEmitting(bool emitting) => Emitting = emitting;
    public void SetTexture(Texture2D texture) => Texture = texture;
}
