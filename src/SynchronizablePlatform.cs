/*
 * A moving platform tile that follows its parent MovingPlatformTiles: each finished cycle either
 * plays the sprite forward and resumes processing, or plays it backwards and disables the
 * platform.
 */
using Godot;

/// <summary>
/// A moving platform that allows for synchronization across peers.
/// </summary>
[GlobalClass]
public partial class SynchronizablePlatform : StaticBody2D
{
    private AnimatedSprite2D _animatedSprite;

    public override void _Ready()
    {
        // A child node named AnimatedSprite2D is required.
        _animatedSprite = GetNode<AnimatedSprite2D>("AnimatedSprite2D");
        GetParent<MovingPlatformTiles>().CycleComplete += OnCycleComplete;

        // With Remove, a disabled platform leaves physics and stops colliding.
        DisableMode = DisableModeEnum.Remove;
    }

    private void OnCycleComplete(bool enabled)
    {
        if (enabled)
        {
            _animatedSprite?.Play();
            if (_animatedSprite != null) _animatedSprite.ProcessMode = ProcessModeEnum.Inherit;
            ProcessMode = ProcessModeEnum.Inherit;
        }
        else
        {
            _animatedSprite?.PlayBackwards();
            // Pausable keeps the backwards animation running even though the disabled parent no
            // longer processes.
            if (_animatedSprite != null) _animatedSprite.ProcessMode = ProcessModeEnum.Pausable;
            ProcessMode = ProcessModeEnum.Disabled;
        }
    }
}
