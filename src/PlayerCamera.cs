/*
 * Follows the player with a fixed upward offset, clamped to limits set on each map load, and adds
 * an optional shake. _PhysicsProcess applies the shake first, then moves the camera unless
 * FollowPlayer is off. Reset turns following off while it tweens zoom and position back to the
 * player, then turns it on again. Smoothing comes from the saved setting at start and again on
 * each change event.
 */
using System;
using System.Threading.Tasks;
using Godot;

[GlobalClass]
public partial class PlayerCamera : Camera2D
{
    /// <summary>
    /// Negative Y is up in Godot, so the view centres 84 pixels above the player; MinimapCamera
    /// reuses this value.
    /// </summary>
    public const int CameraYOffset = -84;

    [Export]
    private CharacterBody2D _player;

    private float _shakeAmount = 0f;
    private float _shakeDuration = 0f;

    public bool FollowPlayer = true;

    public override void _Ready()
    {
        Events.CameraSmoothingChanged += OnCameraSmoothingChanged;
        Events.NewMapLoaded += OnNewMapLoaded;

        // Applies the stored value at start, so smoothing is right before any change event
        // arrives.
        OnCameraSmoothingChanged(Settings.GetGraphicsSetting<float>("camera_smoothing", Settings.DefaultCameraSmoothing));
    }

    public override void _ExitTree()
    {
        Events.CameraSmoothingChanged -= OnCameraSmoothingChanged;
        Events.NewMapLoaded -= OnNewMapLoaded;
    }

    public override void _PhysicsProcess(double delta)
    {
        if (_shakeAmount > 0f && _shakeDuration > 0f)
        {
            ProcessShake((float)delta);
        }

        // Shake keeps running while following is off, for example during Reset.
        if (_player == null || !FollowPlayer)
            return;

        float borderLeft = GetLimit(Side.Left);
        float borderRight = GetLimit(Side.Right);
        float borderTop = GetLimit(Side.Top);
        float borderBottom = GetLimit(Side.Bottom);

        SetGlobalPosition(new Vector2(
            x: Mathf.Clamp(_player.GlobalPosition.X, borderLeft, borderRight),
            y: Mathf.Clamp(_player.GlobalPosition.Y + CameraYOffset, borderTop, borderBottom)
        )); 
    }

    public async Task Reset(float duration)
    {
        if (_player == null)
            return;

        FollowPlayer = false;

        Tween tween = CreateTween();
        tween.TweenProperty(this, Camera2D.PropertyName.Zoom.ToString(), new Vector2(2, 2), duration)
            .SetEase(Tween.EaseType.InOut);

        Tween positionTween = CreateTween();
        Tweener positionTweener = positionTween.TweenProperty(this, Node2D.PropertyName.GlobalPosition.ToString(), _player.GlobalPosition, duration)
            .SetEase(Tween.EaseType.InOut)
            .SetTrans(Tween.TransitionType.Sine);
        
        // Only the position tween is awaited; both tweens use the same duration, so the zoom ends
        // alongside it.
        await positionTweener.ToSignal(positionTweener, Tweener.SignalName.Finished);

        FollowPlayer = true;
    }

    public void Shake(float amount, float duration)
    {
        _shakeAmount = amount;
        _shakeDuration = duration;
    }

    private void ProcessShake(float delta)
    {
        // Rotation scales with frame time: amount 10 at delta 0.016 gives at most about ±0.4
        // degrees.
        SetRotationDegrees(
            _shakeAmount * delta * ((Random.Shared.NextSingle() * 5f) - 2.5f)
        );
        
        SetOffset(
            new Vector2(
                (_shakeAmount * delta * Random.Shared.NextSingle() * 2f) - 1, 
                (_shakeAmount * delta * Random.Shared.NextSingle() * 2f) - 1
            )
        );

        _shakeDuration -= delta;

        // Once time runs out, rotation and offset return to zero so no jitter remains, and the
        // guard in _PhysicsProcess stops calling this.
        if (_shakeDuration <= 0f)
        {
            SetRotationDegrees(0f);
            SetOffset(Vector2.Zero);
        }
    }

    private void OnCameraSmoothingChanged(float smoothing)
    {
        SetPositionSmoothingEnabled(smoothing > 0f);
        // Higher smoothing means a slower follow: smoothing 4 gives speed 5, and values above
        // MaxCameraSmoothing are capped first.
        SetPositionSmoothingSpeed(20 / Math.Min(smoothing, Settings.MaxCameraSmoothing));
    }

    private void OnNewMapLoaded(Map map)
    {
        var (borderLeft, borderTop, borderRight, borderBottom) = map.BoundaryPositions;
        SetLimit(Side.Left, (int)borderLeft);
        SetLimit(Side.Right, (int)borderRight);
        SetLimit(Side.Top, (int)borderTop);
        SetLimit(Side.Bottom, (int)borderBottom);
    }
}
