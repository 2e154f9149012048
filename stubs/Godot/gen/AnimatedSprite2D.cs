// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AnimatedSprite2D : Node2D
{
    public event Action AnimationFinished;
    public bool FlipH { get; set; }
    public SpriteFrames SpriteFrames { get; set; }
    public Vector2 GetOffset() => throw new NotImplementedException();
    public void Play(StringName name = null, float customSpeed = 1f, bool fromEnd = false) => throw new NotImplementedException();
    public void PlayBackwards(StringName name = null) => throw new NotImplementedException();
    public void SetFlipH(bool flipH) => throw new NotImplementedException();
    public void SetFrame(int frame) => throw new NotImplementedException();
    public void SetOffset(Vector2 offset) => throw new NotImplementedException();
    public void SetSpriteFrames(SpriteFrames spriteFrames) => throw new NotImplementedException();
}
