// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AnimationPlayer : AnimationMixer
{
    public void Play(StringName name = null, double customBlend = -1.0, float customSpeed = 1f, bool fromEnd = false) => throw new NotImplementedException();
}
