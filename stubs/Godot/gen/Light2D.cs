// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Light2D : Node2D
{
    public float Energy { get; set; }
    public void SetEnergy(float energy) => Energy = energy;
}
