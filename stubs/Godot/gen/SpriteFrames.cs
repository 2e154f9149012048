// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class SpriteFrames : Resource
{
    public double GetAnimationSpeed(StringName anim) => throw new NotImplementedException();
    public int GetFrameCount(StringName anim) => throw new NotImplementedException();
    public float GetFrameDuration(StringName anim, int idx) => throw new NotImplementedException();
    public Texture2D GetFrameTexture(StringName anim, int idx) => throw new NotImplementedException();
    public bool HasAnimation(StringName anim) => throw new NotImplementedException();
}
