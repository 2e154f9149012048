// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AudioEffectFilter : AudioEffect
{
    public float CutoffHz { get; set; }
}
