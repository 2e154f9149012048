/*
 * Drives a wheel of eight TextureButton icons, one per face expression the player can pick. _Ready
 * records where each icon sits in the scene, and the per-icon handlers use those rest positions.
 * Hovering an icon tweens it a few pixels along its own offset vector and plays a hover sound.
 * Leaving tweens it back to the recorded position. Pressing an icon calls
 * Events.InvokePlayerFaceAnimationChanged with the matching PlayerFaceAnimation value, plays a
 * click sound and hides the whole wheel. Each icon owns one tween slot that its enter and exit
 * handlers share, so icons animate independently but one icon's hover and leave cancel each other.
 */
using Godot;

/// <summary>
///     A script that governs the visibility and positional behaviours of the Expression Wheel.
/// </summary>
public partial class ExpressionWheel : Node2D
{
    /// <summary>
    /// Length in seconds of every hover and leave tween, so moving out and moving back take equally
    /// long.
    /// </summary>
    private const float ExpressionIconPositionTweenDuration = 0.15f;
    /// <summary>
    /// Built once and shared by all tweens; it names the TextureButton property being animated,
    /// which is the icon's position relative to its parent.
    /// </summary>
    private static readonly NodePath _positionNodePath = new("position");
    /// <summary>
    /// Each offset is added to the icon's recorded rest position to get its hover target. For
    /// example, a rest position of (40, 0) gives a hover target of (35, 0).
    /// </summary>
    private readonly Vector2 _angryExpressionIconInitialPositionTweenOffset = new(-5f, 0);
    /// <summary>
    /// Diagonal offsets use 3 on each axis, so they move about 4.24 pixels (the square root of 18),
    /// close to the 5 pixels of the axis-aligned offsets.
    /// </summary>
    private readonly Vector2 _boredExpressionIconInitialPositionTweenOffset = new(-3f, -3f);
    private readonly Vector2 _cheerfulExpressionIconInitialPositionTweenOffset = new(3f, -3f);
    private readonly Vector2 _cryingExpressionIconInitialPositionTweenOffset = new(5f, 0);
    private readonly Vector2 _dyingExpressionIconInitialPositionTweenOffset = new(0f, 5f);
    private readonly Vector2 _excitedExpressionIconInitialPositionTweenOffset = new(0f, -5f);
    private readonly Vector2 _hurtExpressionIconInitialPositionTweenOffset = new(-3f, 3f);
    private readonly Vector2 _unsureExpressionIconInitialPositionTweenOffset = new(3f, 3f);

    /// <summary>
    /// Static, so the first instance's _Ready resolves it and later instances reuse the same
    /// player. Every use goes through ?. so a missing player only silences sounds.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    /// <summary>
    /// Holds the most recent tween for each icon, so a new hover or leave can kill it first.
    /// Without this, two tweens would drive the same position at once.
    /// </summary>
    private Tween _angryExpressionIconTween;
    private Tween _boredExpressionIconTween;
    private Tween _cheerfulExpressionIconTween;
    private Tween _cryingExpressionIconTween;
    private Tween _dyingExpressionIconTween;
    private Tween _excitedExpressionIconTween;
    private Tween _hurtExpressionIconTween;
    private Tween _unsureExpressionIconTween;

    /// <summary>
    /// Assigned in the editor and possibly left null. The hover and leave handlers return early for
    /// a null icon, and the press handler never touches its icon.
    /// </summary>
    [Export] private TextureButton _angryExpressionIcon;
    /// <summary>
    /// Rest position captured in _Ready and used as the leave target. It must be read before any
    /// tween has moved the icon, or the icon's resting point would drift.
    /// </summary>
    private Vector2 _angryExpressionIconInitialPosition;
    [Export] private TextureButton _boredExpressionIcon;
    private Vector2 _boredExpressionIconInitialPosition;
    [Export] private TextureButton _cheerfulExpressionIcon;
    private Vector2 _cheerfulExpressionIconInitialPosition;
    [Export] private TextureButton _cryingExpressionIcon;
    private Vector2 _cryingExpressionIconInitialPosition;
    [Export] private TextureButton _dyingExpressionIcon;
    private Vector2 _dyingExpressionIconInitialPosition;
    [Export] private TextureButton _excitedExpressionIcon;
    private Vector2 _excitedExpressionIconInitialPosition;
    [Export] private TextureButton _hurtExpressionIcon;
    private Vector2 _hurtExpressionIconInitialPosition;
    [Export] private TextureButton _unsureExpressionIcon;
    private Vector2 _unsureExpressionIconInitialPosition;


    public override void _Ready()
    {
        // The EntityZIndex value is cast to int because SetZIndex takes an integer draw order.
        SetZIndex((int)EntityZIndex.ExpressionWheel);

        // The ??= runs GetNode only while the shared static field is still null.
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

        // An unassigned icon records Vector2.Zero. That value is never used, because its handlers
        // bail out before tweening.
        _angryExpressionIconInitialPosition = _angryExpressionIcon?.Position ?? Vector2.Zero;
        _boredExpressionIconInitialPosition = _boredExpressionIcon?.Position ?? Vector2.Zero;
        _cheerfulExpressionIconInitialPosition = _cheerfulExpressionIcon?.Position ?? Vector2.Zero;
        _cryingExpressionIconInitialPosition = _cryingExpressionIcon?.Position ?? Vector2.Zero;
        _dyingExpressionIconInitialPosition = _dyingExpressionIcon?.Position ?? Vector2.Zero;
        _excitedExpressionIconInitialPosition = _excitedExpressionIcon?.Position ?? Vector2.Zero;
        _hurtExpressionIconInitialPosition = _hurtExpressionIcon?.Position ?? Vector2.Zero;
        _unsureExpressionIconInitialPosition = _unsureExpressionIcon?.Position ?? Vector2.Zero;
    }

    /*------------------------------------------------------
     ------------Expression Wheel Icon Behaviours-----------
     ------------------------------------------------------*/
    private void OnAngryExpressionIconPressed()
    {
        // Press sequence: publish the chosen expression, play the click, then hide the wheel node
        // along with all its icons. The icon's own position is left as it is.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressAngry);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnAngryExpressionIconMouseEntered()
    {
        if (_angryExpressionIcon is null)
        {
            return;
        }

        // Kill stops the running tween before a new one replaces it. FromCurrent then starts from
        // wherever the icon actually is, so leaving halfway through a hover reverses smoothly
        // instead of jumping.
        _angryExpressionIconTween?.Kill();
        _angryExpressionIconTween = CreateTween();
        _angryExpressionIconTween
            .TweenProperty(_angryExpressionIcon,
                _positionNodePath,
                _angryExpressionIconInitialPosition + _angryExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        // The hover sound plays on each enter, after the tween has started.
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnAngryExpressionIconMouseExited()
    {
        if (_angryExpressionIcon is null)
        {
            return;
        }

        // Exit reuses the same tween slot as enter, so it cancels an unfinished hover motion
        // before heading back.
        _angryExpressionIconTween?.Kill();
        _angryExpressionIconTween = CreateTween();
        _angryExpressionIconTween
            .TweenProperty(_angryExpressionIcon,
                _positionNodePath,
                _angryExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnBoredExpressionIconPressed()
    {
        // Same sequence as the angry icon, with the bored expression value.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressBored);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnBoredExpressionIconMouseEntered()
    {
        if (_boredExpressionIcon is null)
        {
            return;
        }

        _boredExpressionIconTween?.Kill();
        _boredExpressionIconTween = CreateTween();
        // Bored moves by (-3, -3), up and to the left in Godot's y-down screen space.
        _boredExpressionIconTween
            .TweenProperty(_boredExpressionIcon,
                _positionNodePath,
                _boredExpressionIconInitialPosition + _boredExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnBoredExpressionIconMouseExited()
    {
        if (_boredExpressionIcon is null)
        {
            return;
        }

        _boredExpressionIconTween?.Kill();
        _boredExpressionIconTween = CreateTween();
        // Returns the bored icon to its rest position, starting from its current position.
        _boredExpressionIconTween
            .TweenProperty(_boredExpressionIcon,
                _positionNodePath,
                _boredExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnCheerfulExpressionIconPressed()
    {
        // Sends the cheerful expression, then clicks and hides like the other press handlers.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressCheerful);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnCheerfulExpressionIconMouseEntered()
    {
        if (_cheerfulExpressionIcon is null)
        {
            return;
        }

        _cheerfulExpressionIconTween?.Kill();
        _cheerfulExpressionIconTween = CreateTween();
        // Cheerful moves by (3, -3), up and to the right.
        _cheerfulExpressionIconTween
            .TweenProperty(_cheerfulExpressionIcon,
                _positionNodePath,
                _cheerfulExpressionIconInitialPosition + _cheerfulExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnCheerfulExpressionIconMouseExited()
    {
        if (_cheerfulExpressionIcon is null)
        {
            return;
        }

        _cheerfulExpressionIconTween?.Kill();
        _cheerfulExpressionIconTween = CreateTween();
        // Cheerful's leave tween shares the slot with its hover tween, so the last event wins.
        _cheerfulExpressionIconTween
            .TweenProperty(_cheerfulExpressionIcon,
                _positionNodePath,
                _cheerfulExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnCryingExpressionIconPressed()
    {
        // Sends the crying expression before hiding the wheel.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressCrying);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnCryingExpressionIconMouseEntered()
    {
        if (_cryingExpressionIcon is null)
        {
            return;
        }

        _cryingExpressionIconTween?.Kill();
        _cryingExpressionIconTween = CreateTween();
        // Crying moves 5 pixels right along x only, the mirror of angry's 5 pixels left.
        _cryingExpressionIconTween
            .TweenProperty(_cryingExpressionIcon,
                _positionNodePath,
                _cryingExpressionIconInitialPosition + _cryingExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnCryingExpressionIconMouseExited()
    {
        if (_cryingExpressionIcon is null)
        {
            return;
        }

        _cryingExpressionIconTween?.Kill();
        _cryingExpressionIconTween = CreateTween();
        // Brings the crying icon back to where _Ready found it.
        _cryingExpressionIconTween
            .TweenProperty(_cryingExpressionIcon,
                _positionNodePath,
                _cryingExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnDyingExpressionIconPressed()
    {
        // Sends the dying expression before hiding the wheel.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressDying);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnDyingExpressionIconMouseEntered()
    {
        if (_dyingExpressionIcon is null)
        {
            return;
        }

        _dyingExpressionIconTween?.Kill();
        _dyingExpressionIconTween = CreateTween();
        // Dying moves 5 pixels down, because positive y points down in Godot's 2D space.
        _dyingExpressionIconTween
            .TweenProperty(_dyingExpressionIcon,
                _positionNodePath,
                _dyingExpressionIconInitialPosition + _dyingExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnDyingExpressionIconMouseExited()
    {
        if (_dyingExpressionIcon is null)
        {
            return;
        }

        _dyingExpressionIconTween?.Kill();
        _dyingExpressionIconTween = CreateTween();
        // Resets the dying icon to its recorded rest position.
        _dyingExpressionIconTween
            .TweenProperty(_dyingExpressionIcon,
                _positionNodePath,
                _dyingExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnExcitedExpressionIconPressed()
    {
        // Sends the excited expression before hiding the wheel.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressExcited);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnExcitedExpressionIconMouseEntered()
    {
        if (_excitedExpressionIcon is null)
        {
            return;
        }

        _excitedExpressionIconTween?.Kill();
        _excitedExpressionIconTween = CreateTween();
        // Excited moves 5 pixels up, the opposite of dying.
        _excitedExpressionIconTween
            .TweenProperty(_excitedExpressionIcon,
                _positionNodePath,
                _excitedExpressionIconInitialPosition + _excitedExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnExcitedExpressionIconMouseExited()
    {
        if (_excitedExpressionIcon is null)
        {
            return;
        }

        _excitedExpressionIconTween?.Kill();
        _excitedExpressionIconTween = CreateTween();
        // Resets the excited icon to its recorded rest position.
        _excitedExpressionIconTween
            .TweenProperty(_excitedExpressionIcon,
                _positionNodePath,
                _excitedExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnHurtExpressionIconPressed()
    {
        // Sends the hurt expression before hiding the wheel.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressHurt);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnHurtExpressionIconMouseEntered()
    {
        if (_hurtExpressionIcon is null)
        {
            return;
        }

        _hurtExpressionIconTween?.Kill();
        _hurtExpressionIconTween = CreateTween();
        // Hurt moves by (-3, 3), down and to the left.
        _hurtExpressionIconTween
            .TweenProperty(_hurtExpressionIcon,
                _positionNodePath,
                _hurtExpressionIconInitialPosition + _hurtExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnHurtExpressionIconMouseExited()
    {
        if (_hurtExpressionIcon is null)
        {
            return;
        }

        _hurtExpressionIconTween?.Kill();
        _hurtExpressionIconTween = CreateTween();
        // Resets the hurt icon to its recorded rest position.
        _hurtExpressionIconTween
            .TweenProperty(_hurtExpressionIcon,
                _positionNodePath,
                _hurtExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }

    private void OnUnsureExpressionIconPressed()
    {
        // Sends the unsure expression before hiding the wheel.
        Events.InvokePlayerFaceAnimationChanged(PlayerFaceAnimation.ExpressUnsure);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelClick);
        Hide();
    }

    private void OnUnsureExpressionIconMouseEntered()
    {
        if (_unsureExpressionIcon is null)
        {
            return;
        }

        _unsureExpressionIconTween?.Kill();
        _unsureExpressionIconTween = CreateTween();
        // Unsure moves by (3, 3), down and to the right, completing the eight directions: four
        // along the axes and four diagonals.
        _unsureExpressionIconTween
            .TweenProperty(_unsureExpressionIcon,
                _positionNodePath,
                _unsureExpressionIconInitialPosition + _unsureExpressionIconInitialPositionTweenOffset,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ExpressionWheelHover);
    }

    private void OnUnsureExpressionIconMouseExited()
    {
        if (_unsureExpressionIcon is null)
        {
            return;
        }

        _unsureExpressionIconTween?.Kill();
        _unsureExpressionIconTween = CreateTween();
        // Resets the unsure icon to its recorded rest position, starting from wherever the hover
        // tween left it.
        _unsureExpressionIconTween
            .TweenProperty(_unsureExpressionIcon,
                _positionNodePath,
                _unsureExpressionIconInitialPosition,
                ExpressionIconPositionTweenDuration)
            .FromCurrent()
            .SetTrans(Tween.TransitionType.Spring);
    }
}
