// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AnimatedSprite2D : Node2D
{
    public event Action AnimationFinished;
    public bool FlipH { get; set; }
    public int Frame { get; set; }
    public Vector2 Offset { get; set; }
    public SpriteFrames SpriteFrames { get; set; }
    public Vector2 GetOffset() => Offset;
    public void Play(StringName name = null, float customSpeed = 1f, bool fromEnd = false) => throw new NotImplementedException();
    public void PlayBackwards(StringName name = null) => throw new NotImplementedException();
    public void SetFlipH(bool flipH) => FlipH = flipH;
    public void SetFrame(int frame) => Frame = frame;
    public void SetOffset(Vector2 offset) => Offset = offset;
    public void SetSpriteFrames(SpriteFrames spriteFrames) => SpriteFrames = spriteFrames;
}
