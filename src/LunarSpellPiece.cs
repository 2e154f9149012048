/*
 * Animated sprite that caches the names of its Start, Loop and End animations.
 */
using Godot;

public partial class LunarSpellPiece : AnimatedSprite2D
{
    private static readonly StringName _startAnimationName = new("Start");
    private static readonly StringName _loopAnimationName = new("Loop");
    private static readonly StringName _endAnimationName = new("End");
}
