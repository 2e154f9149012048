/*
 * A CharacterBody2D companion that follows a target node, roams near it, idles, or plays a petting
 * reaction, and teleports back to the target when it drifts too far away. Each physics frame
 * copies Velocity into the shared _velocity field, adds gravity, counts down timers, may switch
 * state, lets the current state's handler change _velocity and the animation, then writes it back
 * and calls MoveAndSlide. SetEnemy must run first: it loads sprite frames, collision shape,
 * detector placement and movement behaviour from EnemyData, and it turns physics processing on.
 * While _isTeleporting is set, physics processing stops until CompleteTeleportToPlayer clears the
 * flag.
 */
using Godot;
using System;

public partial class EnemySpirit : CharacterBody2D
{
    #region Fields
    [Export] private Godot.Control _clickableArea;
    [Export] private CollisionShape2D _collisionShape;
    [Export] private GpuParticles2D _healEffect;
    [Export] private RayCast2D _floorDetector;
    [Export] private RayCast2D _jumpDetector;

    private EnemyAnimation _animation;
    private bool _canBePet;
    private float _jumpVelocity;
    private float _jumpDelay;

    public EnemyIdentifier Identifier;
    private bool _forceAnimationRefresh;
    private bool _isTeleporting;
    /// <summary>
    /// These stay null until SetEnemy computes them from the collision shape, and FlipEnemy skips
    /// moving the detectors while they are null.
    /// </summary>
    private Vector2? _floorDetectorPosition;
    private Vector2? _floorDetectorFlippedPosition;
    private Vector2? _jumpDetectorPosition;
    private Vector2? _jumpDetectorFlippedPosition;
    /// <summary>
    /// Counts down in _PhysicsProcess, and a jump is allowed only at zero or below, so jumps are
    /// spaced at least _jumpDelay seconds apart.
    /// </summary>
    private double _jumpDelayTimer;
    private int _movementSpeed;
    private EnemyMovementType _movementType;
    private Vector2 _roamingTarget;
    private bool _isDead;
    [Export] private AnimatedSprite2D _sprite;
    private bool _spriteIsFlipped;
    private EnemySpiritState _state;
    /// <summary>
    /// The first state (Roaming, set in SetEnemy) lasts a random 2 to 5 seconds before ChangeState
    /// runs.
    /// </summary>
    private double _stateDuration = Utilities.GetRandomDouble(MinStateDuration, MaxStateDuration);
    private Node2D _target;
    private bool _isFlipped;
    [Export] private AnimationPlayer _teleportAnimationPlayer;
    /// <summary>
    /// Working copy of Velocity for one frame, so every handler edits the same value before it is
    /// written back once.
    /// </summary>
    private Vector2 _velocity;
    private bool _positiveTargetXDirection;
    #endregion

    #region Animation Constants
    private static readonly StringName _teleportExitAnimationName = new("Exit");
    private static readonly StringName _teleportEnterAnimationName = new("Enter");
    private static readonly StringName _petAnimationName = new("Pet");
    #endregion

    #region Constants
    /// <summary>
    /// 400 squared, so the spirit teleports once it is more than 400 units from the target.
    /// </summary>
    private const float MaximumRangeSquared = 160000f;
    private const float MinimumRange = 250f;
    /// <summary>
    /// Compared with a squared distance in MoveTowardsPosition, where it means within 5 units, but
    /// with a plain X difference in ShouldMoveInPositiveXDirection, where it means 25 units.
    /// </summary>
    private const float TargetFollowBuffer = 25f;
    private const float MinStateDuration = 2f;
    private const float MaxStateDuration = 5f;
    #endregion

    #region Computed Properties
    private bool AffectedByGravity => _movementType != EnemyMovementType.Flying;
    private bool CanJump => _movementType is EnemyMovementType.GroundedWithJump or EnemyMovementType.JumpOnly;
    private bool PositiveTargetXDirection
    {
        get => _positiveTargetXDirection;
        set
        {
            // The detectors are repositioned only when the facing actually changes, which is why
            // SetEnemy calls FlipEnemy directly for the first placement.
            if (value != _positiveTargetXDirection)
            {
                _positiveTargetXDirection = value;
                FlipEnemy();
            }
        }
    }
    #endregion

    #region Lifecycle Methods
    public override void _PhysicsProcess(double delta)
    {
        // Skips gravity, states and MoveAndSlide entirely, so the spirit stays still during the
        // exit animation.
        if (_isTeleporting) return;

        _velocity = Velocity;
        var isOnFloor = IsOnFloor();

        // Apply gravity
        ApplyGravity(delta, isOnFloor);

        // Handle targeting and state
        var globalPosition = GetGlobalPosition();
        // With no target the spirit measures against itself, so the distance is zero: it never
        // teleports and never switches to Following.
        var targetPosition = _target?.GetGlobalPosition() ?? globalPosition;
        var squareDistance = globalPosition.DistanceSquaredTo(targetPosition);

        // Update timers
        if (_jumpDelayTimer > 0) _jumpDelayTimer -= delta;

        // Check if too far away
        if (IsOutsideRange(squareDistance))
        {
            // Runs only once per trip, because the flag it sets makes the next frame return early.
            InitiateTeleportToPlayer();
        }

        // Handle state changes
        _stateDuration -= delta;
        if (_stateDuration <= 0)
        {
            // This runs before the state switch, so a newly chosen state is processed in the same
            // frame.
            ChangeState(squareDistance);
        }

        // Process current state
        switch (_state)
        {
            case EnemySpiritState.Idle:
                ProcessIdleState(delta, isOnFloor);
                break;
            case EnemySpiritState.Following:
                ProcessFollowingState(delta, ref targetPosition, ref globalPosition, isOnFloor);
                break;
            case EnemySpiritState.Roaming:
                ProcessRoamingState(delta, ref targetPosition, ref globalPosition, isOnFloor);
                break;
            case EnemySpiritState.Petting:
                ProcessPettingState(delta, isOnFloor);
                break;
        }

        // Apply velocity and move
        Velocity = _velocity;
        MoveAndSlide();
    }

    public void SetTarget(Node2D target) => _target = target;
    #endregion

    #region Teleportation
    private void InitiateTeleportToPlayer()
    {
        _isTeleporting = true;
        _teleportAnimationPlayer?.Play(_teleportExitAnimationName);
    }

    private void CompleteTeleportToPlayer()
    {
        // Without a target the flag stays set, so the spirit stays paused.
        if (_target == null) return;
        SetGlobalPosition(_target.GetGlobalPosition());
        _teleportAnimationPlayer?.Play(_teleportEnterAnimationName);
        _isTeleporting = false;
    }
    #endregion

    #region Animation and Visual State
    private void SetAnimation(EnemyAnimation enemyAnimation, bool enemyIsFlippedH)
    {
        if (_isDead) return;
        // Skips restarting the same clip every frame. _forceAnimationRefresh overrides this after
        // new sprite frames are loaded, even when the animation value is unchanged.
        if (enemyAnimation == _animation && enemyIsFlippedH == _spriteIsFlipped && !_forceAnimationRefresh) return;

        _animation = enemyAnimation;
        _spriteIsFlipped = enemyIsFlippedH;
        _sprite?.Play(EnemyData.GetAnimationName(_animation));
        // The sprite is mirrored by a negative X scale rather than by its flip property.
        _sprite?.SetScale(enemyIsFlippedH ? new Vector2(-1, 1) : Vector2.One);
        _forceAnimationRefresh = false;
    }

    public void SetDead(bool spiritDead)
    {
        // The Death animation must be set before _isDead turns true, because SetAnimation ignores
        // every call while the spirit is dead.
        if (spiritDead && Identifier != EnemyIdentifier.None)
            SetAnimation(EnemyAnimation.Death, _spriteIsFlipped);
        _isDead = spiritDead;
    }
    #endregion

    #region Enemy Setup
    public void SetEnemy(EnemyIdentifier enemyIdentifier, int movementSpeed)
    {
        // Repeating the current identifier does nothing, including leaving the movement speed
        // unchanged.
        if (Identifier == enemyIdentifier)
        {
            return;
        }

        Identifier = enemyIdentifier;

        if (enemyIdentifier == EnemyIdentifier.None)
        {
            SetPhysicsProcess(false);
            Hide();
            Events.InvokePlayerEnemySpiritChanged(enemyIdentifier);
            return;
        }

        var spriteFramesByIdentifier = EnemyData.GetSpriteFramesByIdentifier(Identifier);
        if (spriteFramesByIdentifier is null)
        {
            // Identifier has already been replaced here, but physics processing and the change
            // event are left as they were.
            Hide();
            return;
        }

        var collisionShape = EnemyData.GetCollisionShape(enemyIdentifier);
        if (collisionShape == null)
        {
            Hide();
            return;
        }

        _collisionShape?.SetShape(collisionShape);
        // Moving the shape up by half its height puts the node's origin at the bottom of the
        // shape. For a 32-unit tall shape the offset is (0, 16).
        var collisionOffset = new Vector2(0, collisionShape.GetRect().Size.Y / 2);
        _collisionShape?.SetPosition(-collisionOffset);

        // Configure detectors
        var (width, height) = collisionShape.GetRect().Size;
        // After subtracting the offset this is (width/2, 0): the front edge at foot level, where a
        // missing floor means a ledge ahead.
        _floorDetectorPosition = new Vector2(width / 2, height / 2) - collisionOffset;
        _floorDetector?.SetPosition((Vector2)_floorDetectorPosition);
        _floorDetectorFlippedPosition = new Vector2(-_floorDetectorPosition.Value.X, _floorDetectorPosition.Value.Y);

        // One unit above foot level at the front edge, so the jump ray can hit low obstacles
        // ahead.
        _jumpDetectorPosition = new Vector2(width / 2, (height / 2) - 1) - collisionOffset;
        _jumpDetector?.SetPosition((Vector2)_jumpDetectorPosition);
        _jumpDetectorFlippedPosition = new Vector2(-_jumpDetectorPosition.Value.X, _jumpDetectorPosition.Value.Y);

        _sprite?.SetSpriteFrames(spriteFramesByIdentifier);
        var spriteOffset = EnemyDisplayHandler.GetSpriteOffset(enemyIdentifier) - collisionOffset;
        _sprite?.SetOffset(spriteOffset);

        _movementSpeed = movementSpeed;
        // Called after the detector positions and _movementSpeed are set, so both the detector
        // placement and the ray length are correct.
        FlipEnemy();
        // Only spirits whose sprite frames contain a "Pet" animation get a clickable area.
        _canBePet = spriteFramesByIdentifier.HasAnimation(_petAnimationName);

        var behavior = EnemyData.GetBehavior(Identifier);
        _jumpDelay = behavior.JumpDelay;
        _jumpVelocity = behavior.JumpVelocity;
        _movementType = behavior.MovementType;

        _state = EnemySpiritState.Roaming;

        if (_canBePet)
        {
            _clickableArea?.Show();
            // The click area is sized to the collision shape's bounds and centred on its parent.
            _clickableArea?.SetCustomMinimumSize(collisionShape.GetRect().Size);
            _clickableArea?.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.Center);
        }
        else
        {
            _clickableArea?.Hide();
        }

        _forceAnimationRefresh = true;
        SetGlobalPosition(_target?.GetGlobalPosition() ?? GetGlobalPosition());
        SetPhysicsProcess(true);
        Show();

        Events.InvokePlayerEnemySpiritChanged(enemyIdentifier);
    }

    public void Despawn()
    {
        SetPhysicsProcess(false);
        // Physics processing is turned off first, so no further state update runs before the node
        // is freed.
        QueueFree();
    }
    #endregion

    #region State Management
    private void ChangeState(float squareDistance)
    {
        // Vector2.Zero means no roaming target is chosen yet, so the next roaming frame picks a
        // fresh one.
        _roamingTarget = Vector2.Zero;

        if (ShouldFollow(squareDistance))
        {
            _state = EnemySpiritState.Following;
            // Following lasts only one second, so the distance is checked again often.
            _stateDuration = 1;
            return;
        }

        // Next(0, 2) returns 0 or 1, giving an even chance of Idle or Roaming.
        _state = Random.Shared.Next(0, 2) == 0 ? EnemySpiritState.Idle : EnemySpiritState.Roaming;
        _stateDuration = Utilities.GetRandomDouble(MinStateDuration, MaxStateDuration);
    }

    private void ProcessIdleState(double delta, bool isOnFloor)
    {
        if (!isOnFloor)
        {
            // Airborne, speed decays with time at a fixed rate: 80% of horizontal speed remains
            // after one second, about 0.37% lost per frame at 60 fps.
            _velocity.X = float.Lerp(_velocity.X, 0, (float)(1.0 - Math.Pow(0.8f, delta)));
            return;
        }

        // Math.Pow(0, delta) is 0 for any positive delta, so the weight is 1 and horizontal speed
        // drops straight to zero on the ground.
        _velocity.X = float.Lerp(_velocity.X, 0, (float)(1.0 - Math.Pow(0, delta)));
        SetAnimation(_movementType == EnemyMovementType.Flying ? EnemyAnimation.Fly : EnemyAnimation.Idle, _spriteIsFlipped);
    }

    private void ProcessFollowingState(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, bool isOnFloor)
    {
        if (_isDead)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        MoveTowardsPosition(delta, ref targetPosition, ref globalPosition, isOnFloor, true);
    }

    private void ProcessRoamingState(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, bool isOnFloor)
    {
        if (_isDead)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        // The roaming target is picked once per roaming period, relative to where the followed
        // target stands at that moment.
        if (_roamingTarget == Vector2.Zero)
            UpdateRoamingTarget(ref targetPosition);

        // The field is passed by ref so the chosen roaming point persists across frames.
        MoveTowardsPosition(delta, ref _roamingTarget, ref globalPosition, isOnFloor, false);
    }

    private void ProcessPettingState(double delta, bool isOnFloor)
    {
        if (!isOnFloor)
        {
            _velocity.X = float.Lerp(_velocity.X, 0, (float)(1.0 - Math.Pow(0.8f, delta)));
            return;
        }

        _velocity.X = float.Lerp(_velocity.X, 0, (float)(1.0 - Math.Pow(0, delta)));
        SetAnimation(EnemyAnimation.Pet, _spriteIsFlipped);
    }
    #endregion

    #region Movement
    private void MoveTowardsPosition(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, 
        bool isOnFloor, bool isFollowing)
    {
        // A squared distance under 25 means closer than 5 units, so the spirit idles instead of
        // jittering around the point.
        if (globalPosition.DistanceSquaredTo(targetPosition) < TargetFollowBuffer)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        switch (_movementType)
        {
            case EnemyMovementType.Grounded:
            case EnemyMovementType.GroundedWithJump:
                ProcessGroundedMovement(delta, ref targetPosition, ref globalPosition, isOnFloor, isFollowing);
                break;
            case EnemyMovementType.JumpOnly:
                ProcessJumpingMovement(delta, ref targetPosition, ref globalPosition, isOnFloor);
                break;
            case EnemyMovementType.Flying:
                ProcessFlyingMovement(delta, ref targetPosition, ref globalPosition, isOnFloor);
                break;
        }
    }

    private void ProcessGroundedMovement(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, 
        bool isOnFloor, bool isFollowing)
    {
        // While blocked, facing is kept as it is, so the spirit keeps pressing toward the wall or
        // ledge unless it jumps.
        if (IsAtObstacleOrEdge(isOnFloor))
        {
            // Jump at walls and edges 12.5% of the time
            if (CanJump && Random.Shared.Next(0, 8) == 0 && isOnFloor)
                ProcessJump();
        }
        else
        {
            PositiveTargetXDirection = ShouldMoveInPositiveXDirection(ref targetPosition, ref globalPosition);
        }

        // Apply horizontal movement
        _velocity.X = float.Lerp(_velocity.X, 
            PositiveTargetXDirection ? _movementSpeed : -_movementSpeed, 
            (float)(1.0 - Math.Pow(0, delta)));

        // Handle animations
        if (ShouldJump(isOnFloor))
        {
            // Returns before the Walk animation, so the Jump animation just set stays visible.
            ProcessJump();
            return;
        }

        SetAnimation(EnemyAnimation.Walk, !PositiveTargetXDirection);

    }

    private bool IsAtObstacleOrEdge(bool isOnFloor)
    {
        // Counts as blocked only when the wall faces the spirit's direction: moving toward +X, the
        // wall normal must point toward -X.
        if (IsOnWall())
            return Math.Sign(GetWallNormal().X) == (PositiveTargetXDirection ? -1 : 1);

        return isOnFloor && _floorDetector is not null && !_floorDetector.IsColliding();
    }

    private bool ShouldMoveInPositiveXDirection(ref Vector2 targetPosition, ref Vector2 globalPosition)
    {
        // Inside the ±25 band the current direction of motion is kept. With target X 100 and own X
        // 90, neither test passes. A velocity of zero or less then gives false.
        if (globalPosition.X < targetPosition.X - TargetFollowBuffer) 
            return true;
        if (globalPosition.X > targetPosition.X + TargetFollowBuffer) 
            return false;
        return _velocity.X > 0;
    }

    private void ProcessJumpingMovement(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, bool isOnFloor)
    {
        // Update presentation
        PositiveTargetXDirection = ShouldMoveInPositiveXDirection(ref targetPosition, ref globalPosition);

        // Update state
        if (_velocity.Y > 0 && !isOnFloor)
        {
            SetAnimation(EnemyAnimation.Fall, !PositiveTargetXDirection);
            return;
        }

        if (_jumpDelayTimer > 0)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        if (isOnFloor)
        {
            // Each launch sets both speeds directly and restarts the delay, so JumpOnly spirits
            // move in discrete hops.
            _jumpDelayTimer = _jumpDelay;
            _velocity.X = PositiveTargetXDirection ? _movementSpeed : -_movementSpeed;
            _velocity.Y = _jumpVelocity;
            SetAnimation(EnemyAnimation.Jump, !PositiveTargetXDirection);
        }
    }

    private void ProcessJump()
    {
        _velocity.Y = _jumpVelocity;
        _jumpDelayTimer = _jumpDelay;
        SetAnimation(EnemyAnimation.Jump, !PositiveTargetXDirection);
    }

    private void ProcessFlyingMovement(double delta, ref Vector2 targetPosition, ref Vector2 globalPosition, bool isOnFloor)
    {
        if (globalPosition.DistanceSquaredTo(targetPosition) < TargetFollowBuffer)
        {
            ProcessIdleState(delta, isOnFloor);
            return;
        }

        // Lerp
        var directionToTarget = globalPosition.DirectionTo(targetPosition);
        // This gives frame-rate-independent easing: only 2% of the velocity gap remains after one
        // second, which is about a 6% weight per frame at 60 fps.
        var delayFactor = (float)(1.0 - Math.Pow(0.02f, delta));
        _velocity.X = float.Lerp(_velocity.X, directionToTarget.X * _movementSpeed, delayFactor);
        _velocity.Y = float.Lerp(_velocity.Y, directionToTarget.Y * _movementSpeed, delayFactor);

        // Set animation
        SetAnimation(EnemyAnimation.Fly, directionToTarget.X < 0);
    }
    #endregion

    #region Physics Utilities
    private void ApplyGravity(double delta, bool isOnFloor)
    {
        // Flying spirits ignore gravity unless dead, so a dead flyer falls.
        if (isOnFloor || (!AffectedByGravity && !_isDead)) return;
        // Gravity accumulates per second and is capped at General.MaxFallSpeed.
        _velocity.Y = (float)Math.Min(_velocity.Y + (General.GravityMultiplier * delta), General.MaxFallSpeed);
    }

    private bool ShouldJump(bool isOnFloor)
    {
        // The jump ray must hit something ahead, and its length is 0.8 × movement speed, set in
        // FlipEnemy.
        return CanJump && isOnFloor && _jumpDelayTimer <= 0 && _jumpDetector?.IsColliding() == true;
    }

    private static bool ShouldFollow(float squaredDistance)
        => squaredDistance > Math.Pow(MinimumRange, 2);

    private static bool IsOutsideRange(float squaredDistance)
        => squaredDistance > MaximumRangeSquared;
    #endregion

    #region Helpers
    private void UpdateRoamingTarget(ref Vector2 targetPosition)
    {
        _roamingTarget = _movementType switch
        {
            EnemyMovementType.Flying => targetPosition + new Vector2((float) Utilities.GetRandomDouble(-125f, 125f), (float) Utilities.GetRandomDouble(-125f, 125f)),
            _ => targetPosition + new Vector2((float) Utilities.GetRandomDouble(-125f, 125f), 0)
        };
    }

    private void FlipEnemy()
    {
        _isFlipped = !PositiveTargetXDirection;

        if (_isFlipped)
        {
            if (_floorDetectorFlippedPosition != null) _floorDetector?.SetPosition((Vector2) _floorDetectorFlippedPosition);
            if (_jumpDetectorFlippedPosition != null) _jumpDetector?.SetPosition((Vector2) _jumpDetectorFlippedPosition);
        }
        else
        {
            if (_floorDetectorPosition != null) _floorDetector?.SetPosition((Vector2) _floorDetectorPosition);
            if (_jumpDetectorPosition != null) _jumpDetector?.SetPosition((Vector2) _jumpDetectorPosition);
        }

        // The ray looks ahead in the facing direction. At speed 100 it reaches 80 units.
        _jumpDetector?.SetTargetPosition(new Vector2(PositiveTargetXDirection ? _movementSpeed * 0.8f : -_movementSpeed * 0.8f, 0));
    }
    #endregion

    #region Event Handlers
    private void OnPlayerDied() => SetDead(true);

    private void OnPlayerRespawned() => SetDead(false);

    private void OnClickableAreaGuiInput(InputEvent inputEvent)
    {
        // Only ButtonIndex is checked, so both press and release of the left button match.
        if (!_canBePet || _isTeleporting || inputEvent is not InputEventMouseButton { ButtonIndex: MouseButton.Left })
            return;

        // Marking the input as handled keeps the click from reaching other nodes.
        GetViewport().SetInputAsHandled();
        _state = EnemySpiritState.Petting;
        // Petting lasts one second, and then ChangeState picks the next state from the current
        // distance.
        _stateDuration = 1f;
        _healEffect?.SetEmitting(true);
    }
    #endregion
}
