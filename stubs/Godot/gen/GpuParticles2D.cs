// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class GpuParticles2D : Node2D
{
    public bool Emitting { get; set; }
    public double Lifetime { get; set; }
    public Material ProcessMaterial { get; set; }
    public void SetEmitting(bool emitting) => throw new NotImplementedException();
    public void SetTexture(Texture2D texture) => throw new NotImplementedException();
}
