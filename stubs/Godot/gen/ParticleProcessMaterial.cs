// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ParticleProcessMaterial : Material
{
    public Vector3 Direction { get; set; }
    public Vector2 Scale { get; set; }
}
