/*
 * Drives one enemy node from attribute values it is handed: Initialize sets it up for an
 * identifier, then UpdateAttributes and MoveIfAlive apply later changes to life, animation,
 * facing, affliction, phase and position. The node fades in on entering the tree. ProcessDeath
 * plays the death animation, fades the node out and frees it. A position offset of half the
 * collision height is shared by initialization, movement and EffectiveGlobalPosition, so callers
 * always work with the collision shape's centre, not the node origin. Bosses report life through
 * Events instead of their own life bar.
 */
#region

using System.Diagnostics.CodeAnalysis;
using Godot;

#endregion

/// <summary>
///     The Enemy script that exists within the Enemy.tscn scene.
/// </summary>
[SuppressMessage("ReSharper", "CheckNamespace")]
public partial class Enemy : CharacterBody2D
{
    /// <summary>
    /// Set only once Initialize gets past its resource checks; the boss events test it for null
    /// before reading it.
    /// </summary>
    private ulong? _uniqueIdentifier;
    private bool _isAlive = true;
    private bool _isBoss;
    private EnemyAnimation _animation;

    [Export]
    private CollisionShape2D? _collisionShape;

    /// <summary>
    /// Starts at Phase.One, so initializing with Phase.One leaves the phase effect frame untouched,
    /// because SetPhase skips unchanged values.
    /// </summary>
    private Phase _phase = Phase.One;

    [Export]
    private AnimatedSprite2D? _phaseEffect;

    [Export]
    private DynamicShadow? _shadow;

    [Export]
    private EnemySoundEffects? _soundEffects;

    [Export]
    private AnimatedSprite2D? _sprite;

    /// <summary>
    /// Starts at None, so initializing with None leaves the sprite's modulate untouched, because
    /// SetStatusAffliction skips unchanged values.
    /// </summary>
    private StatusAffliction _statusAffliction = StatusAffliction.None;

    [Export]
    private EnemyName? _nameLabel;

    [Export]
    private EnemyLifeBar? _lifeBar;

    private EnemyIdentifier _identifier;

    private bool _spriteIsFlippedH;

    private int _maxLife;
    private int _life;
    private Vector2 _velocity;

    /// <summary>
    /// Kept so that a later affliction change can stop a running red flash before the flash
    /// overwrites the new tint.
    /// </summary>
    private Tween? _hurtDisplayTween;
    private AnimatedSprite2D? _spriteOverlay;

    /// <summary>
    /// Half the collision shape's height, pointing down, set in Initialize; it lets callers pass
    /// shape-centre positions.
    /// </summary>
    private Vector2 _positionOffset;

    public override void _EnterTree()
    {
        // Starts fully transparent so that the fade-in in _Ready starts from nothing.
        Modulate = Colors.Transparent;
    }

    public override void _Ready()
    {
        CreateTween().TweenProperty(this, _alphaNodePath, 1, 0.5).SetEase(Tween.EaseType.In).From(0);
    }

    public override void _PhysicsProcess(double delta)
    {
        var floatDelta = (float)delta;

        // While alive, position comes from MoveIfAlive. After death the body falls under gravity
        // until it lands.
        if (_isAlive)
        {
            _shadow?.Update();
        }
        else
        {
            _velocity = Velocity;
            ApplyGravity(floatDelta);

            Velocity = _velocity;
            MoveAndSlide();
        }
    }

    /// <summary>
    /// Undoes the offset added when positioning. For example, a 20-high shape gives an offset of
    /// (0, 10), so a node at Y 110 reports Y 100.
    /// </summary>
    public Vector2 EffectiveGlobalPosition => GetGlobalPosition() - _positionOffset;

    private void ApplyGravity(float delta)
    {
        if (IsOnFloor())
        {
            return;
        }

        // Nothing caps the speed: it keeps growing each frame the body is airborne.
        _velocity.Y += General.GravityMultiplier * delta;
    }

    /// <summary>
    ///     Initializes this enemy with the provided attributes, including unique identifier, life, position (X and Y), enemy
    ///     identifier, enemy animation, sprite x scale, status affliction, and phase.
    /// </summary>
    public void Initialize(
        ulong uniqueIdentifier,
        int life,
        float positionX,
        float positionY,
        EnemyIdentifier identifier,
        EnemyAnimation animation,
        bool isFlippedH,
        StatusAffliction statusAffliction,
        Phase phase)
    {
        var spriteFrames = EnemyData.GetSpriteFramesByIdentifier(identifier);

        // If either resource lookup fails, the method returns before any state is set, and the
        // node stays unnamed and unconfigured.
        if (spriteFrames is null)
        {
            return;
        }

        var shape = EnemyData.GetCollisionShape(identifier);

        if (shape is null)
        {
            return;
        }

        // The node is named after the unique identifier, which lets it be found by that number.
        SetName($"{uniqueIdentifier}");

        _uniqueIdentifier = uniqueIdentifier;
        _identifier = identifier;
        _isBoss = EnemyData.IsBoss(identifier);

        _soundEffects?.Configure(identifier);

        _maxLife = EnemyLookup.GetMaxLife(identifier, _isBoss);
        _life = life;

        _lifeBar?.Initialize(_maxLife, _life, _isBoss);

        if (_isBoss)
        {
            Events.InvokeEnemyBossLifeInitialized(identifier, uniqueIdentifier, _maxLife, _life);
        }

        SetStatusAffliction(statusAffliction);

        _nameLabel?.Initialize(EnemyDisplayHandler.GetEnemyName(identifier), EnemyLookup.GetEnemyLevel(identifier));

        // For example, a 20-high shape gives (0, 10): the node origin sits at the shape's bottom,
        // and the shape is moved up by 10 so it is centred on (positionX, positionY).
        _positionOffset = new Vector2(0, shape.GetRect().Size.Y / 2);

        _collisionShape?.SetPosition(-_positionOffset);
        SetGlobalPosition(new Vector2(positionX, positionY) + _positionOffset);

        // The sprite's own display offset is raised by the same amount so that it lines up with
        // the moved collision shape.
        var spriteOffset = EnemyDisplayHandler.GetSpriteOffset(identifier) - _positionOffset;

        _sprite?.SetSpriteFrames(spriteFrames);
        SetAnimation(animation, isFlippedH);
        SetPhase(phase);
        _sprite?.SetOffset(spriteOffset);

        _collisionShape?.SetShape(EnemyData.GetCollisionShape(identifier));

        _soundEffects?.Configure(identifier);

        InitializeShadow(spriteOffset);

        // Only the Toad currently gets an overlay. It is parented to the sprite, so it follows the
        // sprite's flip scale.
        var spriteOverlay = GetSpriteOverlay(identifier);

        if (spriteOverlay is null)
        {
            return;
        }

        _spriteOverlay = spriteOverlay;
        _sprite?.AddChild(spriteOverlay);
    }

    /// <summary>
    ///     Updates this enemy's attributes, including life, enemy animation, sprite x scale, status affliction, and phase.
    /// </summary>
    public void UpdateAttributes(
        int life,
        EnemyAnimation animation,
        bool isFlippedH,
        StatusAffliction statusAffliction,
        Phase phase)
    {
        // Max life is looked up again on each update rather than cached from Initialize.
        _maxLife = EnemyLookup.GetMaxLife(_identifier, _isBoss);

        // A drop in life plays the hit sound. Equal or higher life plays nothing.
        if (life < _life)
        {
            _soundEffects?.PlayHitEffect();
        }

        _life = life;

        if (!_isBoss)
        {
            _lifeBar?.Update(_maxLife, life);
        }
        else if (_uniqueIdentifier is not null)
        {
            Events.InvokeEnemyBossLifeChanged(_uniqueIdentifier.Value, _maxLife, life);
        }

        SetAnimation(animation, isFlippedH);
        SetStatusAffliction(statusAffliction);
        SetPhase(phase);
    }

    /// <summary>
    ///     Moves this enemy to the provided new position; this method does nothing if this enemy is not considered alive.
    /// </summary>
    public void MoveIfAlive(Vector2 newPosition)
    {
        if (!_isAlive)
        {
            return;
        }

        // The offset is added so that newPosition, like the Initialize coordinates, is the shape
        // centre.
        SetGlobalPosition(newPosition + _positionOffset);
    }

    private void SetStatusAffliction(StatusAffliction statusAffliction)
    {
        if (statusAffliction == _statusAffliction)
        {
            return;
        }

        _statusAffliction = statusAffliction;

        if (_sprite is not null)
        {
            _sprite.Modulate = PlayerDisplayHandler.GetStatusAfflictionColor(statusAffliction);
        }

        // Stopping the hurt flash keeps it from fading back to the old affliction colour after the
        // new one is set.
        _hurtDisplayTween?.Kill();
        _hurtDisplayTween = null;
    }

    private void SetPhase(Phase phase)
    {
        if (phase == _phase)
        {
            return;
        }

        _phase = phase;
        ApplyPhaseEffect(phase);
    }

    public void ProcessDeath()
    {
        // This must come before _isAlive is cleared, because SetAnimation ignores every call once
        // the enemy is dead.
        SetAnimation(EnemyAnimation.Death, _spriteIsFlippedH);

        if (_sprite is not null)
        {
            // Once the death animation ends, FadeOut runs and eventually frees the node.
            _sprite.AnimationFinished += FadeOut;
        }

        _soundEffects?.PlayEffect(EnemyAnimation.Death);
        DisplayHurtEffect();

        _isAlive = false;
        // A layer of 0 means other bodies no longer detect this one while it falls and fades.
        CollisionLayer = 0;
        SetPhysicsProcess(true);

        if (!_isBoss)
        {
            _lifeBar?.Update(_maxLife, 0);
        }
        else if (_uniqueIdentifier is not null)
        {
            Events.InvokeEnemyBossDied(_uniqueIdentifier.Value);
        }
    }

    private void SetAnimation(EnemyAnimation enemyAnimation, bool spriteIsFlippedH)
    {
        if (!_isAlive)
        {
            return;
        }

        // An animation, with its sound and effects, only restarts when it changes, so repeated
        // updates with the same animation don't replay it.
        if (enemyAnimation != _animation)
        {
            _animation = enemyAnimation;
            _sprite?.Play(EnemyData.GetAnimationName(_animation));

            _soundEffects?.PlayEffect(enemyAnimation);

            if (enemyAnimation == EnemyAnimation.Hurt)
            {
                DisplayHurtEffect();
            }

            // Only attack animations are forwarded, and only to overlays that implement
            // IEnemyAnimatable, such as the toad tongue.
            if (IsAttackAnimation(enemyAnimation) && _spriteOverlay is IEnemyAnimatable animatable)
            {
                animatable.PlayAnimation(enemyAnimation);
            }
        }

        if (spriteIsFlippedH == _spriteIsFlippedH)
        {
            return;
        }

        _spriteIsFlippedH = spriteIsFlippedH;
        // Flipping uses a negative X scale on the sprite, which also mirrors any overlay child.
        _sprite?.SetScale(spriteIsFlippedH ? new Vector2(-1, 1) : Vector2.One);
    }

    private void InitializeShadow(Vector2 spriteOffset)
    {
        if (_shadow is null || _collisionShape is null)
        {
            return;
        }

        // The shadow sits one pixel above the shape's bottom edge, and is 2.5 times as wide as the
        // shape. For example, a width of 16 gives 40.
        var (width, height) = _collisionShape.Shape.GetRect().Size;

        _shadow.SetPosition(new Vector2(0, height / 2 - 1) + spriteOffset);
        _shadow.SetShadowWidth((int)(2.5f * width));
    }

    private void FadeOut()
    {
        var tween = CreateTween().TweenProperty(this, _alphaNodePath, 0, 0.5).SetEase(Tween.EaseType.In);
        // The node is only freed after the alpha reaches 0, half a second after the death
        // animation finishes.
        tween.Finished += QueueFree;
    }

    private void ApplyPhaseEffect(Phase phase)
    {
        // Phases One to Five map to frames 1 to 5, and any other value maps to frame 0.
        var frame = phase switch
        {
            Phase.One => 1,
            Phase.Two => 2,
            Phase.Three => 3,
            Phase.Four => 4,
            Phase.Five => 5,
            _ => 0
        };

        _phaseEffect?.SetFrame(frame);
    }

    private static SpriteFrames? GetPhaseEffectSpriteFrames(EnemyIdentifier enemyIdentifier)
    {
        // Only the Spider has phase-effect frames. Every other identifier gets null.
        return enemyIdentifier switch
        {
            EnemyIdentifier.Spider => (SpriteFrames)ResourceLoader.Load(
                "res://assets/effects/enemies/spider/crystal_cracks.tres"),
            _ => null
        };
    }

    private void OnVisibleOnScreenNotifier2DScreenEntered()
    {
        // Only the visual children are shown or hidden. The body itself and its physics processing
        // are unaffected.
        _phaseEffect?.Show();
        _shadow?.Show();
        _sprite?.Show();
    }

    private void OnVisibleOnScreenNotifier2DScreenExited()
    {
        _phaseEffect?.Hide();
        _shadow?.Hide();
        _sprite?.Hide();
    }

    private void DisplayHurtEffect()
    {
        _hurtDisplayTween = CreateTween();

        // The sprite flashes from red back to the current affliction colour over 0.5 seconds.
        _hurtDisplayTween
            .TweenProperty(_sprite, _modulateNodePath, PlayerDisplayHandler.GetStatusAfflictionColor(_statusAffliction),
                0.5)
            .From(Colors.Red)
            .SetEase(Tween.EaseType.In);
    }

    /// <summary>
    ///     Sprite overlays are child nodes that are rendered as a child item of this enemy's main sprite node.
    /// </summary>
    private static AnimatedSprite2D? GetSpriteOverlay(EnemyIdentifier enemyIdentifier)
    {
        return enemyIdentifier switch
        {
            EnemyIdentifier.Toad => ResourceLoader
                .Load<PackedScene>("res://entities/spells/enemies/toad/toad_tongue/toad_tongue.tscn")
                .Instantiate<ToadTongue>(),
            _ => null
        };
    }

    private static bool IsAttackAnimation(EnemyAnimation animation)
    {
        // This relies on AttackOne to AttackFour being declared next to each other in
        // EnemyAnimation, in that order.
        return animation is >= EnemyAnimation.AttackOne and <= EnemyAnimation.AttackFour;
    }

    /// <summary>
    /// This path targets only the alpha channel of modulate, which the fade-in and fade-out tweens
    /// use.
    /// </summary>
    private static readonly NodePath _alphaNodePath = new("modulate:a");
    private static readonly NodePath _modulateNodePath = new("modulate");
}
