/*
 * Drives one ambient creature as a physics body. Initialize looks up the per-kind attributes and
 * sprite frames, sizes the collider, hides the sprite and picks a random start delay; Deactivate
 * stops the creature until the next Initialize. Each physics tick waits out that delay and fades
 * the sprite in, then copies the body's velocity into _velocity and applies gravity and timers.
 * When the state timer expires it randomly switches between idle and roaming, lets the state
 * handler rewrite _velocity, writes it back before MoveAndSlide and then picks an animation.
 * Aerial movement steers toward a target near the spawn anchor; grounded movement walks or jumps
 * along the current facing and turns at walls.
 */
using Godot;
using Godot.Collections;
using System;
using System.Runtime.InteropServices;

public partial class EnvironmentCritter : CharacterBody2D
{
    /// <summary>
    /// Each value maps to a sprite animation name through GetAnimationName.
    /// </summary>
    private enum EnvironmentCritterAnimation
    {
        Idle,
        Jump,
        Land,
        Fly,
        Walk,
    }

    /// <summary>
    /// Aerial steers on both axes, Grounded only sets horizontal speed and jumps, and Hybrid picks
    /// between the two each tick depending on floor contact and a cooldown.
    /// </summary>
    private enum EnvironmentCritterMovementType
    {
        Aerial,
        Grounded,
        Hybrid,
    }

    /// <summary>
    /// ChangeState picks between these with equal odds each time the state timer runs out.
    /// </summary>
    private enum EnvironmentCritterState
    {
        Idle,
        Roaming
    }

    /// <summary>
    /// Per-kind tuning built by GetAttributes; the required modifiers force every initializer there
    /// to set all fields.
    /// </summary>
    private struct Attributes
    {
        public required bool AffectedByGravity;

        public required bool CanJump;

        public required bool CanWalk;

        public required bool CollisionsEnabled;

        /// <summary>
        /// Besides sizing the rectangle collider, its height sets how far Initialize shifts the
        /// collider and sprite upward.
        /// </summary>
        public required Vector2 CollisionSize;

        /// <summary>
        /// Target speed in units per second along the steering direction; hybrids on the ground use
        /// a third of it.
        /// </summary>
        public required int MovementSpeed;

        public required EnvironmentCritterMovementType MovementType;

        public required bool ParticlesEnabled;

        /// <summary>
        /// Added on top of the collider alignment shift that Initialize computes.
        /// </summary>
        public required Vector2 SpriteOffset;
    }

    /// <summary>
    /// Seconds; the upper bound also caps the random activation delay in Initialize.
    /// </summary>
    private const float MinStateDuration = 2.0f;
    private const float MaxStateDuration = 5.0f;
    /// <summary>
    /// Compared against DistanceSquaredTo, so 25 means within 5 units of the target.
    /// </summary>
    private const int TargetBufferDistance = 25;
    /// <summary>
    /// Negative because Y grows downward in Godot 2D, so this launches the critter upward.
    /// </summary>
    private const float JumpVelocity = -350.0f;
    /// <summary>
    /// Seconds between jumps; _PhysicsProcess counts _jumpCooldownTimer down toward it.
    /// </summary>
    private const float JumpDelay = 1.5f;
    /// <summary>
    /// Seconds a hybrid keeps walking on the floor after an aerial step before it steers through
    /// the air again.
    /// </summary>
    private const float HybridIdleDelay = 1.5f;

    /// <summary>
    /// Cached so SetAnimation does not build a new StringName on every Play call.
    /// </summary>
    private static readonly StringName _flyAnimationName = new("Fly");
    private static readonly StringName _idleAnimationName = new("Idle");
    private static readonly StringName _jumpAnimationName = new("Jump");
    private static readonly StringName _landAnimationName = new("Land");
    private static readonly StringName _walkAnimationName = new("Walk");

    /// <summary>
    /// Alpha channel of the sprite's self_modulate, tweened from transparent to opaque on
    /// activation.
    /// </summary>
    private static readonly NodePath _alphaNodePath = new("self_modulate:a");

    /// <summary>
    /// False until _activationDelay has run out; while false, physics ticks only count down.
    /// </summary>
    private bool _activated;
    private double _activationDelay;
    private EnvironmentCritterAnimation _animation;
    /// <summary>
    /// Null when the identifier has no entry, in which case Initialize stops early.
    /// </summary>
    private Attributes? _attributes;
    /// <summary>
    /// The z setting last written by RefreshZIndex, so the node's z properties are only touched
    /// when the mode changes.
    /// </summary>
    private bool _aerialZIndex;
    [Export] private CollisionShape2D _collisionShape;
    private EnvironmentCritters _environmentCritters;
    /// <summary>
    /// Set by Initialize so the next SetAnimation plays even if the enum value matches the previous
    /// one.
    /// </summary>
    private bool _forceAnimationRefresh;
    private float _hybridIdleCooldownTimer;
    private float _jumpCooldownTimer;
    private EnvironmentCritterState _state = EnvironmentCritterState.Roaming;
    /// <summary>
    /// True means moving and facing toward +X; SetAnimation mirrors the sprite when it is false.
    /// </summary>
    private bool _positiveTargetXDirection;
    /// <summary>
    /// Vector2.Zero stands for no target yet; ProcessRoamingState picks a new one when it sees it.
    /// </summary>
    private Vector2 _roamingTarget;
    private Vector2 _spawnPosition;
    [Export] private GpuParticles2D _particles;
    [Export] private AnimatedSprite2D _sprite;
    private bool _spriteIsFlippedH;
    private double _stateDuration = Utilities.GetRandomDouble(MinStateDuration, MaxStateDuration);
    /// <summary>
    /// Working copy of the body velocity, read at the start of each tick and written back before
    /// MoveAndSlide.
    /// </summary>
    private Vector2 _velocity;

    public override void _Ready()
    {
        SetMaxSlides(1);
        // Used by UpdateRoamingTarget to move the spawn anchor for aerial and hybrid kinds.
        _environmentCritters = GetParent<EnvironmentCritters>();
    }

    public override void _PhysicsProcess(double delta)
    {
        if (!_activated)
        {
            // Critters stay hidden and still until their random delay runs out, which staggers
            // their appearance.
            if (_activationDelay > 0.0)
            {
                _activationDelay -= delta;
                return;
            }

            _activated = true;
            // Fades alpha from the transparent value set in Initialize up to 1 over half a second.
            CreateTween().TweenProperty(_sprite, _alphaNodePath, 1, 0.5f).SetEase(Tween.EaseType.In);
            Show();
        }

        // Starting from the engine's velocity keeps the changes the last MoveAndSlide made on
        // collisions.
        _velocity = GetVelocity();
        var globalPosition = GetGlobalPosition();
        // Sampled before the move and passed to ProcessAnimation as the previous floor state,
        // where it is compared with IsOnFloor after the move to detect a landing.
        var isOnFloor = IsOnFloor();

        if (_attributes?.AffectedByGravity is true)
            ApplyGravity(delta, isOnFloor);

        if (_jumpCooldownTimer > 0.0f)
            _jumpCooldownTimer -= (float)delta;

        // A state change also clears the roaming target, so the next roaming tick picks a fresh
        // one.
        _stateDuration -= delta;

        if (_stateDuration <= 0.0)
            ChangeState();

        ProcessState(delta, ref globalPosition, isOnFloor);
        // The state handlers only change _velocity, so it must be pushed to the body before
        // MoveAndSlide.
        SetVelocity(_velocity);
        MoveAndSlide();
        ProcessAnimation(isOnFloor);
    }

    public void Initialize(EnvironmentCritterIdentifier critterIdentifier, Vector2 spawnPosition)
    {
        // Resetting this makes a reused critter wait out a new delay and fade in again.
        _activated = false;
        _attributes = GetAttributes(critterIdentifier);

        // An unknown identifier returns before physics is enabled or the node is shown.
        if (!_attributes.HasValue)
            return;

        var spriteFrames = GetSpriteFramesByIdentifier(critterIdentifier);

        if (spriteFrames is null)
            return;

        // For a ladybug (collision 8 by 6) the shift is (0, 3): the collider moves to (0, -3) and
        // the sprite offset becomes (0, -3); for a pigeon (15 by 13) the sprite offset is (-0.5,
        // -2.5) - (0, 6.5) = (-0.5, -9).
        var spriteOffset = new Vector2(0.0f, _attributes.Value.CollisionSize.Y / 2); // offset the sprite to align with the bottom of the collider

        _collisionShape?.SetPosition(-spriteOffset);
        _sprite?.SetSpriteFrames(spriteFrames);
        _sprite?.SetOffset(_attributes.Value.SpriteOffset - spriteOffset);
        // Kept invisible until the activation tween in _PhysicsProcess.
        _sprite?.SetSelfModulate(Colors.Transparent);
        _activationDelay = Utilities.GetRandomDouble(0.0, MaxStateDuration);

        // Colliding kinds detect layers 1 and 11 and get a rectangle of CollisionSize, and the
        // cast throws if the shape is not a RectangleShape2D; other kinds get an empty mask and
        // pass through everything.
        if (_attributes.Value.CollisionsEnabled)
        {
            SetCollisionMaskValue(1, true);
            SetCollisionMaskValue(11, true);
            ((RectangleShape2D)_collisionShape?.GetShape())?.SetSize(_attributes.Value.CollisionSize);
        }
        else
            SetCollisionMask(0);

        // Anchor for every roaming target UpdateRoamingTarget computes.
        _spawnPosition = spawnPosition;
        _forceAnimationRefresh = true;
        _particles?.SetEmitting(_attributes.Value.ParticlesEnabled);
        SetGlobalPosition(spawnPosition);
        // Undoes Deactivate, so a deactivated critter runs again after re-initialization.
        SetPhysicsProcess(true);
        Show();
    }

    public void Deactivate()
    {
        // Stops all ticking, so timers and movement freeze until Initialize turns processing back
        // on.
        SetPhysicsProcess(false);
        Hide();
    }

    private void DisplayRoamingAnimation(bool wasOnFloor, bool isOnFloor)
    {
        // With null attributes no case matches and the current animation is left playing.
        switch (_attributes?.MovementType)
        {
            case EnvironmentCritterMovementType.Aerial:
                DisplayAerialRoamingAnimation();
                break;
            case EnvironmentCritterMovementType.Grounded:
                DisplayGroundedRoamingAnimation(wasOnFloor, isOnFloor);
                break;
            case EnvironmentCritterMovementType.Hybrid:
                // Hybrids use grounded animations while touching the floor and Fly otherwise.
                if (isOnFloor)
                    DisplayGroundedRoamingAnimation(wasOnFloor, isOnFloor);
                else
                    DisplayAerialRoamingAnimation();

                break;
        }
    }

    private void DisplayAerialRoamingAnimation() =>
        SetAnimation(EnvironmentCritterAnimation.Fly);

    private void DisplayGroundedRoamingAnimation(bool wasOnFloor, bool isOnFloor)
    {
        // Jumpers leave the animation unchanged while airborne, so the Jump set by ProcessJump
        // keeps playing until the tick they land.
        if (_attributes?.CanJump is true)
        {
            if (isOnFloor)
            {
                // Airborne before the move and on the floor after it means this tick was a
                // landing.
                if (!wasOnFloor)
                    SetAnimation(EnvironmentCritterAnimation.Land);
                else if (_attributes?.CanWalk is true)
                    SetAnimation(EnvironmentCritterAnimation.Walk);
                else
                    SetAnimation(EnvironmentCritterAnimation.Idle);
            }
        }
        else
        {
            // Non-jumpers show Idle whenever they are not walking on the floor, including while
            // falling.
            if (_attributes?.CanWalk is true && isOnFloor)
                SetAnimation(EnvironmentCritterAnimation.Walk);
            else
                SetAnimation(EnvironmentCritterAnimation.Idle);
        }
    }

    private void ApplyGravity(double delta, bool isOnFloor)
    {
        // Adds GravityMultiplier times delta to the downward speed and caps it at MaxFallSpeed; Y
        // is left alone on the floor.
        if (!isOnFloor)
            _velocity.Y = Mathf.Min(_velocity.Y + (float)(General.GravityMultiplier * delta), General.MaxFallSpeed);
    }

    private void ChangeState()
    {
        _roamingTarget = Vector2.Zero;
        // Next(0, 2) returns 0 or 1, giving even odds of idling or roaming.
        _state = Random.Shared.Next(0, 2) == 0 ? EnvironmentCritterState.Idle : EnvironmentCritterState.Roaming;
        _stateDuration = Utilities.GetRandomDouble(MinStateDuration, MaxStateDuration);
    }

    private void ProcessState(double delta, ref Vector2 globalPosition, bool isOnFloor)
    {
        switch (_state)
        {
            case EnvironmentCritterState.Idle:
                ProcessIdleState(delta, isOnFloor);
                break;
            case EnvironmentCritterState.Roaming:
                ProcessRoamingState(delta, ref globalPosition, isOnFloor);
                break;
        }
    }

    /// <summary>
    /// Only horizontal speed is eased toward zero; vertical speed is left to gravity or to what it
    /// already was.
    /// </summary>
    private void ProcessIdleState(double delta, bool isOnFloor) =>
        LerpTowardsSpeed(0.0f, isOnFloor, delta);

    private void ProcessRoamingState(double delta, ref Vector2 globalPosition, bool isOnFloor)
    {
        // Targets are picked lazily on the first roaming tick after a state change.
        if (_roamingTarget == Vector2.Zero)
            UpdateRoamingTarget();

        MoveTowardsPosition(delta, ref globalPosition, isOnFloor);
    }

    private void MoveTowardsPosition(double delta, ref Vector2 globalPosition, bool isOnFloor)
    {
        // Within 5 units of the target the critter acts as idle, so grounded kinds, whose target
        // is the spawn point itself, stop when they walk back over it.
        if (globalPosition.DistanceSquaredTo(_roamingTarget) < TargetBufferDistance)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        switch (_attributes?.MovementType)
        {
            case EnvironmentCritterMovementType.Aerial:
                ProcessAerialMovement(delta, ref globalPosition, isOnFloor);
                break;
            case EnvironmentCritterMovementType.Grounded:
                ProcessGroundedMovement(delta, isOnFloor);
                break;
            case EnvironmentCritterMovementType.Hybrid:
                // The cooldown starts at zero, so a hybrid on the floor takes one aerial step and
                // then walks for HybridIdleDelay seconds before the next one; it only counts down
                // while on the floor.
                if (isOnFloor)
                {
                    if (_hybridIdleCooldownTimer > 0.0f)
                    {
                        _hybridIdleCooldownTimer -= (float)delta;
                        ProcessGroundedMovement(delta, isOnFloor);
                    }
                    else
                    {
                        ProcessAerialMovement(delta, ref globalPosition, isOnFloor);
                        _hybridIdleCooldownTimer = HybridIdleDelay;
                    }
                }
                else
                {
                    ProcessAerialMovement(delta, ref globalPosition, isOnFloor);
                }
                break;
        }
    }

    private void UpdateRoamingTarget()
    {
        // Aerial and hybrid kinds move their anchor a quarter of the time, keeping the old one if
        // the parent is missing or gives none.
        if (_attributes?.MovementType is EnvironmentCritterMovementType.Aerial or EnvironmentCritterMovementType.Hybrid
            && Random.Shared.NextSingle() < 0.25f)
            _spawnPosition = _environmentCritters?.GetRandomSpawnPosition() ?? _spawnPosition;

        // Aerial and hybrid targets land within 100 units on each axis of the anchor; grounded
        // targets are the anchor itself, and grounded movement never steers toward it.
        _roamingTarget = _attributes?.MovementType switch
        {
            EnvironmentCritterMovementType.Aerial or EnvironmentCritterMovementType.Hybrid
                => _spawnPosition + new Vector2((float)Utilities.GetRandomDouble(-100.0, 100.0), (float)Utilities.GetRandomDouble(-100.0, 100.0)),
            _ => _spawnPosition
        };
    }

    private void ProcessAerialMovement(double delta, ref Vector2 globalPosition, bool isOnFloor)
    {
        // Raising the z index here and lowering it in ProcessGroundedMovement lets hybrids switch
        // draw order as they change mode.
        RefreshZIndex(true);

        if (globalPosition.DistanceSquaredTo(_roamingTarget) < TargetBufferDistance)
            ProcessIdleState(delta, isOnFloor);
        else
        {
            // DirectionTo gives a unit vector, e.g. a target 3 right and 4 up gives (0.6, -0.8),
            // so a bee at speed 40 aims for velocity (24, -32).
            var (xDirection, yDirection) = globalPosition.DirectionTo(_roamingTarget);

            // Updates facing from the steering direction so SetAnimation mirrors the sprite to
            // match.
            _positiveTargetXDirection = xDirection > 0.0f;
            // A weight of 1 - m^delta makes the easing frame-rate independent: after one second of
            // ticks the remaining gap to the target is m times the original whatever the tick
            // length.
            _velocity.X = Mathf.Lerp(_velocity.X, (xDirection * _attributes?.MovementSpeed) ?? 0.0f, (float)(1.0 - Math.Pow(General.AirMovementFrictionMultiplier, delta)));
            _velocity.Y = Mathf.Lerp(_velocity.Y, (yDirection * _attributes?.MovementSpeed) ?? 0.0f, (float)(1.0 - Math.Pow(General.AirMovementFrictionMultiplier, delta)));
        }
    }

    private void ProcessGroundedMovement(double delta, bool isOnFloor)
    {
        // The critter draws at the parent's own z while grounded.
        RefreshZIndex(false);

        // A wall hit while on the floor reverses the walking direction; this is the only place
        // grounded movement changes direction.
        if (IsOnWall() && isOnFloor)
            _positiveTargetXDirection = !_positiveTargetXDirection;

        // The jump sets _velocity before the horizontal easing below, and both are applied in this
        // same tick.
        if (isOnFloor && _attributes?.CanJump is true && _jumpCooldownTimer <= 0.0f)
            ProcessJump();

        // Jumpers that cannot walk only move horizontally while airborne, so they advance in hops.
        if (!isOnFloor || _attributes?.CanWalk is true)
        {
            var movementSpeed = _attributes?.MovementSpeed ?? 0;
            // Hybrids walk at a third of their speed, e.g. a pigeon at 80 walks at about 26.7.
            var targetSpeed = _attributes?.MovementType is EnvironmentCritterMovementType.Grounded
                ? movementSpeed
                : movementSpeed / 3.0f;
            LerpTowardsSpeed(_positiveTargetXDirection ? targetSpeed : -targetSpeed, isOnFloor, delta);
        }
        else
            ProcessIdleState(delta, isOnFloor);
    }

    private void ProcessJump()
    {
        // Overrides any vertical speed; the cooldown stops another jump for 1.5 seconds.
        _velocity.Y = JumpVelocity;
        _jumpCooldownTimer = JumpDelay;
        SetAnimation(EnvironmentCritterAnimation.Jump);
    }

    private void ProcessAnimation(bool wasOnFloor)
    {
        switch (_state)
        {
            case EnvironmentCritterState.Idle:
                // A non-aerial critter on the floor idles; in the air a grounded kind shows Idle
                // while aerial and hybrid kinds show Fly, so aerial kinds always fly.
                if (_attributes?.MovementType is not EnvironmentCritterMovementType.Aerial && IsOnFloor())
                    SetAnimation(EnvironmentCritterAnimation.Idle);
                else
                    SetAnimation(_attributes?.MovementType is EnvironmentCritterMovementType.Grounded
                        ? EnvironmentCritterAnimation.Idle
                        : EnvironmentCritterAnimation.Fly);
                break;
            case EnvironmentCritterState.Roaming:
                DisplayRoamingAnimation(wasOnFloor, IsOnFloor());
                break;
        }
    }

    private void RefreshZIndex(bool isAerial)
    {
        // Skipping unchanged modes avoids rewriting z properties every tick.
        if (_aerialZIndex == isAerial)
            return;

        _aerialZIndex = isAerial;

        if (_aerialZIndex)
        {
            // Absolute z 5 ignores the parent's z, so airborne critters draw above whatever sits
            // at lower absolute levels.
            SetZIndex(5);
            SetZAsRelative(false);
        }
        else
        {
            SetZIndex(0);
            SetZAsRelative(true);
        }
    }

    private void SetAnimation(EnvironmentCritterAnimation critterAnimation)
    {
        // Skips only when the animation is unchanged, the sprite already faces the current
        // direction (flipped equals not positive) and no refresh is forced; a facing change alone
        // replays it.
        if (critterAnimation == _animation && _positiveTargetXDirection != _spriteIsFlippedH && !_forceAnimationRefresh)
            return;

        _animation = critterAnimation;
        _spriteIsFlippedH = !_positiveTargetXDirection;

        _sprite?.Play(GetAnimationName(critterAnimation));
        // Mirrors by a negative X scale instead of flipping frames, so sprite offsets mirror too.
        _sprite?.SetScale(_spriteIsFlippedH ? new Vector2(-1.0f, 1.0f) : Vector2.One);
        _forceAnimationRefresh = false;
    }

    /// <summary>
    /// An unlisted identifier gives null, which makes Initialize stop before configuring the node.
    /// </summary>
    private static SpriteFrames? GetSpriteFramesByIdentifier(EnvironmentCritterIdentifier critterIdentifier) => critterIdentifier switch
    {
        EnvironmentCritterIdentifier.Bee           => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/bee/bee.tres"),
        EnvironmentCritterIdentifier.BlueDragonfly => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/dragonfly_blue/dragonfly_blue.tres"),
        EnvironmentCritterIdentifier.DarkFrog      => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/frog_dark/frog_dark.tres"),
        EnvironmentCritterIdentifier.DarkPigeon    => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/pigeon_dark/pigeon_dark.tres"),
        EnvironmentCritterIdentifier.DarkRat       => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/rat_dark/rat_dark.tres"),
        EnvironmentCritterIdentifier.Grasshopper   => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/grasshopper/grasshopper.tres"),
        EnvironmentCritterIdentifier.GreenDragonfly => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/dragonfly_green/dragonfly_green.tres"),
        EnvironmentCritterIdentifier.Ladybug       => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/ladybug/ladybug.tres"),
        EnvironmentCritterIdentifier.LightFrog     => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/frog_light/frog_light.tres"),
        EnvironmentCritterIdentifier.LightPigeon   => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/pigeon_light/pigeon_light.tres"),
        EnvironmentCritterIdentifier.LightRat      => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/rat_light/rat_light.tres"),
        EnvironmentCritterIdentifier.MagicWisp     => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/magic_wisp/magic_wisp.tres"),
        EnvironmentCritterIdentifier.PinkDragonfly => ResourceLoader.Load<SpriteFrames>("res://assets/environment_critters/dragonfly_pink/dragonfly_pink.tres"),
        _                                          => null
    };

    /// <summary>
    /// An unmapped value yields null, which is then passed to Play.
    /// </summary>
    private static StringName? GetAnimationName(EnvironmentCritterAnimation critterAnimation) => critterAnimation switch
    {
        EnvironmentCritterAnimation.Fly  => _flyAnimationName,
        EnvironmentCritterAnimation.Idle => _idleAnimationName,
        EnvironmentCritterAnimation.Jump => _jumpAnimationName,
        EnvironmentCritterAnimation.Land => _landAnimationName,
        EnvironmentCritterAnimation.Walk => _walkAnimationName,
        _                                => null
    };

    /// <summary>
    /// Kinds that share behaviour share one entry; pigeons collide but ignore gravity, so after
    /// taking off they reach the floor only by steering down.
    /// </summary>
    private static Attributes? GetAttributes(EnvironmentCritterIdentifier critterIdentifier) => critterIdentifier switch
    {
        EnvironmentCritterIdentifier.Bee           => new()
        {
            AffectedByGravity = false,
            CanJump           = false,
            CanWalk           = false,
            CollisionsEnabled = false,
            CollisionSize     = Vector2.Zero,
            MovementSpeed     = 40,
            MovementType      = EnvironmentCritterMovementType.Aerial,
            ParticlesEnabled  = false,
            SpriteOffset      = Vector2.Zero
        },
        EnvironmentCritterIdentifier.BlueDragonfly or
        EnvironmentCritterIdentifier.GreenDragonfly or
        EnvironmentCritterIdentifier.PinkDragonfly => new()
        {
            AffectedByGravity = false,
            CanJump           = false,
            CanWalk           = false,
            CollisionsEnabled = false,
            CollisionSize     = Vector2.Zero,
            MovementSpeed     = 160,
            MovementType      = EnvironmentCritterMovementType.Aerial,
            ParticlesEnabled  = false,
            SpriteOffset      = new(1.0f, 1.0f)
        },
        EnvironmentCritterIdentifier.DarkPigeon or
        EnvironmentCritterIdentifier.LightPigeon   => new()
        {
            AffectedByGravity = false,
            CanJump           = false,
            CanWalk           = true,
            CollisionsEnabled = true,
            CollisionSize     = new(15.0f, 13.0f),
            MovementSpeed     = 80,
            MovementType      = EnvironmentCritterMovementType.Hybrid,
            ParticlesEnabled  = false,
            SpriteOffset      = new(-0.5f, -2.5f)
        },
        EnvironmentCritterIdentifier.Ladybug       => new()
        {
            AffectedByGravity = true,
            CanJump           = false,
            CanWalk           = true,
            CollisionsEnabled = true,
            CollisionSize     = new(8.0f, 6.0f),
            MovementSpeed     = 20,
            MovementType      = EnvironmentCritterMovementType.Grounded,
            ParticlesEnabled  = false,
            SpriteOffset      = Vector2.Zero
        },
        EnvironmentCritterIdentifier.DarkRat or
        EnvironmentCritterIdentifier.LightRat      => new()
        {
            AffectedByGravity = true,
            CanJump           = false,
            CanWalk           = true,
            CollisionsEnabled = true,
            CollisionSize     = new(14.0f, 11.0f),
            MovementSpeed     = 70,
            MovementType      = EnvironmentCritterMovementType.Grounded,
            ParticlesEnabled  = false,
            SpriteOffset      = new(-7.0f, -1.0f)
        },
        EnvironmentCritterIdentifier.DarkFrog or
        EnvironmentCritterIdentifier.LightFrog     => new()
        {
            AffectedByGravity = true,
            CanJump           = true,
            CanWalk           = false,
            CollisionsEnabled = true,
            CollisionSize     = new(14.0f, 11.0f),
            MovementSpeed     = 40,
            MovementType      = EnvironmentCritterMovementType.Grounded,
            ParticlesEnabled  = false,
            SpriteOffset      = new(1.0f, -1.5f)
        },
        EnvironmentCritterIdentifier.Grasshopper   => new()
        {
            AffectedByGravity = true,
            CanJump           = true,
            CanWalk           = false,
            CollisionsEnabled = true,
            CollisionSize     = new(12.0f, 7.0f),
            MovementSpeed     = 45,
            MovementType      = EnvironmentCritterMovementType.Grounded,
            ParticlesEnabled  = false,
            SpriteOffset      = new(0.0f, -2.5f)
        },
        EnvironmentCritterIdentifier.MagicWisp     => new()
        {
            AffectedByGravity = false,
            CanJump           = false,
            CanWalk           = false,
            CollisionsEnabled = false,
            CollisionSize     = Vector2.Zero,
            MovementSpeed     = 40,
            MovementType      = EnvironmentCritterMovementType.Aerial,
            ParticlesEnabled  = true,
            SpriteOffset      = Vector2.Zero
        },
        _                                          => null
    };

    /// <summary>
    /// On the floor the base is 0, so for any positive delta the weight is 1 and speed snaps to the
    /// target; in the air, stopping uses AirIdleFrictionMultiplier and moving uses
    /// AirMovementFrictionMultiplier.
    /// </summary>
    private void LerpTowardsSpeed(float targetSpeed, bool isOnFloor, double delta) =>
        _velocity.X = Mathf.Lerp(_velocity.X, targetSpeed, (float)(1.0 - Math.Pow(isOnFloor ? 0.0f : targetSpeed == 0.0f ? General.AirIdleFrictionMultiplier : General.AirMovementFrictionMultiplier, delta)));
}
