/*
 * Drives a locally controlled 2D character. Each physics tick it reads input and runs one movement
 * handler for the current state: active, attacking, casting, charging, climbing or dead. The
 * handler edits a working copy of the velocity, adds queued forces, applies any one-shot override
 * and clamps the result, then the character moves and animations are picked. One-shot actions
 * (attack, interact, up, air jump, expression wheel) come through _UnhandledInput. Global events
 * and area signals update focus, inventory, equipment, cosmetics and the overlap flags that
 * movement reads. The node stays hidden with physics off until Initialize, and afterwards it sends
 * its state over RPC on every second physics tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

public partial class Player : CharacterBody2D, ISpellCaster
{
    /// <summary>
    /// Cleared when the top area leaves a climbable body and set again only on landing (inside
    /// IsValidClimbingInput), so after climbing off a top the player cannot grab a climbable again
    /// until touching the floor.
    /// </summary>
    private bool _climbingEnabled = true;
    /// <summary>
    /// Taken from whichever climbable body the top or bottom area entered last, and kept after that
    /// body is exited.
    /// </summary>
    private float _climbingSpeedMultiplier = 1;
    [Export] private ExpressionWheel _expressionWheel;
    [Export] private GameWorld _gameWorld;
    [Export] private GpuParticles2D _healEffect;
    /// <summary>
    /// Set and cleared by the bottom area callbacks. IsValidClimbingInput allows climbing down only
    /// while this is set, and climbing up only while the top flag is set.
    /// </summary>
    private bool _isBottomInsideClimbableArea;
    private bool _isCrouching;
    private bool _isFlipped;
    /// <summary>
    /// Identifier of the last portal area entered. Any portal exit clears it.
    /// </summary>
    private PortalIdentifier? _overlappingPortalIdentifier;
    private bool _isSwimming;
    /// <summary>
    /// True once jump was just pressed since the player was last on the floor. _UnhandledInput
    /// needs it set before an airborne jump press becomes an EnergyBounce.
    /// </summary>
    private bool _jumpInputConsumed;
    /// <summary>
    /// Added to velocity Y through ApplyForce when jumping. SetJump replaces it, and half of it is
    /// the limit used when jump is released early.
    /// </summary>
    private float _jump = PlayerData.DefaultJump;
    private bool _isTopInsideClimbableArea;
    /// <summary>
    /// Set when an EnergyBounce is requested and cleared on landing. While it is set, releasing
    /// jump no longer clips vertical velocity.
    /// </summary>
    private bool _verticalSpellMovementApplied;
    [Export] private GpuParticles2D _manaEffect;
    private TeleportMarker _overlappingTeleportMarker;
    [Export] private CollisionShape2D _areaCollision;
    [Export] public CollisionShape2D Collision;
    [Export] private Area2D _interactionArea;
    /// <summary>
    /// Toggled each physics tick so SendPlayerState runs on every second tick only.
    /// </summary>
    private bool _shouldSendState;
    private PlayerState _state = PlayerState.Active;
    private FocusState _currentFocusState = FocusState.None;
    /// <summary>
    /// Added flat to walking speed in EffectiveSpeed, but read as a percentage in RelativeSpeed for
    /// climbing.
    /// </summary>
    private float _speedAdjustment;
    private Surface _surface;
    [Export] private RayCast2D _surfaceRayCast;
    [Export] private GpuParticles2D _survivalEffect;
    private bool _stateUpdatesEnabled = true;
    /// <summary>
    /// Length of one physics tick, captured in _Ready, so the jump-down timer can be measured in
    /// ticks.
    /// </summary>
    private double _tickDuration;
    /// <summary>
    /// Working copy of Velocity. It is loaded at the start of each tick, edited by the state
    /// handlers, then clamped and written back before MoveAndSlide.
    /// </summary>
    private Vector2 _velocity;
    /// <summary>
    /// One-shot replacement for velocity Y. It is applied after the state handler and its forces,
    /// then cleared, so for that tick it wins over gravity and queued forces.
    /// </summary>
    private float? _verticalVelocityOverride;
    [Export] public PlayerActionHandler ActionHandler;
    [Export] public PlayerBuffHandler BuffHandler;
    /// <summary>
    /// When set, InputX and InputY come from this value instead of the keyboard, even while
    /// InputsEnabled is false.
    /// </summary>
    public Vector2? ExternalInput;
    /// <summary>
    /// Blocks input through InputsEnabled in the same way a focus state other than None does.
    /// </summary>
    public bool InputsBlockedByStatusAffliction;
    public long PlayerId;
    public string PlayerName { get; private set; }
    public CharacterClass CharacterClass { get; private set; }
    [Export] public PlayerSpellHandler SpellHandler;
    [Export] public PlayerSprite Sprite;
    [Export] private PlayerName _playerName;
    [Export] private PlayerEffect _levelUpEffect;
    [Export] private PlayerEffect _craftingRecipeEffect;
    [Export] private PlayerEffect _enemySpiritEffect;

    public readonly PlayerPartyHandler PartyHandler;
    public readonly PlayerPartyQuestHandler PartyQuestHandler;
    public readonly PlayerConsumableHandler ConsumableHandler;
    public readonly PlayerCosmeticHandler CosmeticHandler;
    public readonly PlayerCraftingRecipeHandler CraftingRecipeHandler;
    public readonly PlayerEquipmentHandler EquipmentHandler;
    public readonly PlayerInventoryHandler InventoryHandler;
    public readonly PlayerQuestHandler QuestHandler;
    public readonly PlayerStatHandler StatHandler;

#region Godot Overrides
/// <summary>
/// The handlers are built here so they exist before _Ready runs. The node stays hidden until
/// Initialize shows it.
/// </summary>
public Player()
{
    CosmeticHandler = new PlayerCosmeticHandler(this);
    CraftingRecipeHandler = new PlayerCraftingRecipeHandler();
    EquipmentHandler = new PlayerEquipmentHandler(this);
    InventoryHandler = new PlayerInventoryHandler();
    PartyHandler = new PlayerPartyHandler();
    PartyQuestHandler = new PlayerPartyQuestHandler();
    QuestHandler = new PlayerQuestHandler(this);
    StatHandler = new PlayerStatHandler(this);

    ConsumableHandler = new PlayerConsumableHandler(this);

    PlayerName = string.Empty;

    Hide();
}

    public override void _Ready()
    {
        _tickDuration = GetPhysicsProcessDeltaTime();

        ZIndex = 0;
        _playerName?.SetZIndex((int)EntityZIndex.PlayerName);

        // Physics stays off until Initialize turns it on, so an uninitialized player neither moves
        // nor sends state.
        SetPhysicsProcess(false);

        // Gives both the body and the area the standing collision shape at start.
        UpdateCollisions();

        // Each subscription here has a matching removal in _ExitTree.
        Events.ChatInputFocused += OnChatInputFocused;
        Events.ChatInputUnfocused += OnChatInputUnfocused;
        Events.CosmeticItemSelected += OnCosmeticItemSelected;
        Events.EquipmentItemSelected += OnEquipmentItemSelected;
        Events.FurnitureItemPlacementInitiated += OnFurnitureItemPlacementInitiated;
        Events.InventoryItemSelected += OnInventoryItemSelected;
        Events.ItemBarSlotActivated += OnItemBarSlotActivated;
        Events.NpcInteractionEnded += OnNpcInteractionEnded;
        Events.NpcInteractionInitiated += OnNpcInteractionInitiated;
        Events.PartyCreated += OnPartyCreated;
        Events.PartyWithdrawn += OnPartyWithdrawn;
        Events.PlayerBestiaryEntryUpdated += OnPlayerBestiaryEntryUpdated;
        Events.PlayerCosmeticSlotCleared += OnPlayerCosmeticSlotCleared;
        Events.PlayerCraftingRecipeAdded += OnPlayerCraftingRecipeAdded;
        Events.PlayerEquipmentSlotCleared += OnPlayerEquipmentSlotCleared;
        Events.PlayerFaceAnimationChanged += OnPlayerFaceAnimationChanged;
        Events.PlayerInventoryItemsSwapped += OnPlayerInventoryItemsSwapped;
        Events.PlayerInventorySortRequested += OnPlayerInventorySortRequested;
        Events.PlayerItemDestroyed += OnPlayerItemDestroyed;
        Events.PlayerStatusAfflictionAdded += OnPlayerStatusAfflictionAdded;
        Events.PlayerStatusAfflictionRemoved += OnPlayerStatusAfflictionRemoved;
        Events.PlayerUniqueItemDestroyed += OnPlayerUniqueItemDestroyed;

        if (Sprite is not null)
        {
            Sprite.BasicAttackCompleted += OnBasicAttackCompleted;

            // Places the cast effect once, using the position and orientation the node has at
            // ready time.
            Sprite.Display?.SetCastEffectGlobalPosition(SpellCastGlobalPosition);
        }
    }

    /// <summary>
    /// Removes every handler added in _Ready, so events raised after the node leaves the tree do
    /// not call into it.
    /// </summary>
    public override void _ExitTree()
    {
        Events.ChatInputFocused -= OnChatInputFocused;
        Events.ChatInputUnfocused -= OnChatInputUnfocused;
        Events.CosmeticItemSelected -= OnCosmeticItemSelected;
        Events.EquipmentItemSelected -= OnEquipmentItemSelected;
        Events.FurnitureItemPlacementInitiated -= OnFurnitureItemPlacementInitiated;
        Events.InventoryItemSelected -= OnInventoryItemSelected;
        Events.ItemBarSlotActivated -= OnItemBarSlotActivated;
        Events.NpcInteractionEnded -= OnNpcInteractionEnded;
        Events.NpcInteractionInitiated -= OnNpcInteractionInitiated;
        Events.PartyCreated -= OnPartyCreated;
        Events.PartyWithdrawn -= OnPartyWithdrawn;
        Events.PlayerBestiaryEntryUpdated -= OnPlayerBestiaryEntryUpdated;
        Events.PlayerCosmeticSlotCleared -= OnPlayerCosmeticSlotCleared;
        Events.PlayerCraftingRecipeAdded -= OnPlayerCraftingRecipeAdded;
        Events.PlayerEquipmentSlotCleared -= OnPlayerEquipmentSlotCleared;
        Events.PlayerFaceAnimationChanged -= OnPlayerFaceAnimationChanged;
        Events.PlayerInventoryItemsSwapped -= OnPlayerInventoryItemsSwapped;
        Events.PlayerInventorySortRequested -= OnPlayerInventorySortRequested;
        Events.PlayerItemDestroyed -= OnPlayerItemDestroyed;
        Events.PlayerStatusAfflictionAdded -= OnPlayerStatusAfflictionAdded;
        Events.PlayerStatusAfflictionRemoved -= OnPlayerStatusAfflictionRemoved;
        Events.PlayerUniqueItemDestroyed -= OnPlayerUniqueItemDestroyed;

        if (Sprite is null)
            return;
        Sprite.BasicAttackCompleted -= OnBasicAttackCompleted;
    }

    /// <summary>
    /// Handles one-shot actions in a fixed priority. Basic attack comes first. Interact then tries
    /// a portal, then a teleport marker, then the nearest interactable; move-up tries only the
    /// portal and the teleport marker. Each success marks the event handled and stops further
    /// checks.
    /// </summary>
    public override void _UnhandledInput(InputEvent inputEvent)
    {
        if (!InputsEnabled)
            return;

        if (inputEvent.IsActionPressed(Actions.BasicAttack))
        {
            ProcessBasicAttack();
            GetViewport().SetInputAsHandled();
            return;
        }

        // If none of the three interact options succeeds, the event is not marked handled and
        // falls through to the checks below.
        if (inputEvent.IsActionPressed(Actions.Interact))
        {
            if (EnterPortalIfValid())
            {
                GetViewport().SetInputAsHandled();
                return;
            }

            if (TeleportIfValid())
            {
                GetViewport().SetInputAsHandled();
                return;
            }

            if (AttemptInteraction())
            {
                GetViewport().SetInputAsHandled();
                return;
            }
        }

        if (inputEvent.IsActionPressed(Actions.MoveUp))
        {
            if (EnterPortalIfValid())
            {
                GetViewport().SetInputAsHandled();
                return;
            }

            if (TeleportIfValid())
            {
                GetViewport().SetInputAsHandled();
                return;
            }
        }

        // EnergyBounce starts only for a jump pressed in the air, not while swimming, with spells
        // allowed and the spell learned, and only after an earlier jump press since the last
        // landing. Unlike the other branches, this one does not mark the event handled.
        if (inputEvent.IsActionPressed(Actions.Jump) && _jumpInputConsumed && CanCastSpells && !_isSwimming && !IsOnFloor() &&
            SpellHandler is not null && SpellHandler.HasSpellLevel(SpellIdentifier.EnergyBounce))
        {
            Events.InvokePlayerSpellSelected(SpellIdentifier.EnergyBounce);
            // Stops ProcessMovement from clipping vertical speed on jump release until the player
            // lands again.
            _verticalSpellMovementApplied = true;
        }
        else if (inputEvent.IsActionPressed(Actions.ToggleExpressionWheel))
        {
            ToggleExpressionWheel();
            GetViewport().SetInputAsHandled();
        }
    }

    /// <summary>
    /// Movement and the shadow update on every tick. Once StopSendingPlayerState has been called,
    /// the flag toggling and state sending below no longer run.
    /// </summary>
    public override void _PhysicsProcess(double delta)
    {
        var deltaTime = (float)delta;

        // Reloads the working copy from Velocity so changes made by the last MoveAndSlide carry
        // over.
        _velocity = Velocity;

        ProcessMovement(deltaTime);

        Sprite?.Shadow?.Update();

        if (!_stateUpdatesEnabled)
            return;

        // Trace: on one tick the flag is false, so it is set true and the method returns; on the
        // next tick the state is sent and the flag reset. At 60 ticks per second this gives 30
        // sends per second.
        if (!_shouldSendState)
        {
            _shouldSendState = true;
            return;
        }

        SendPlayerState();
        _shouldSendState = false;
    }
    #endregion Godot Overrides

    #region Properties
    public PlayerState State
    {
        get => _state;
        // Assigning the current value returns early, so no transition side effect runs twice.
        set
        {
            if (_state == value)
                return;

            // Entering Climbing clears collision mask layers 1 and 11 (bits 0 and 10) so the
            // body can pass through them. Leaving ORs both back on whatever their state.
            if (value == PlayerState.Climbing && _state != PlayerState.Climbing)
                SetCollisionMask(GetCollisionMask() & ~(uint)General.EnvironmentCollisionMask);

            if (value != PlayerState.Climbing && _state == PlayerState.Climbing)
                SetCollisionMask(GetCollisionMask() | General.EnvironmentCollisionMask);

            // Leaving a charging state for any other state cancels the pending charge. Movement
            // input, damage and a basic attack abort charges this way.
            if (value != PlayerState.ChargingSpell && _state == PlayerState.ChargingSpell)
                SpellHandler?.CancelSpellCharge();

            if (value != PlayerState.ChargingAction && _state == PlayerState.ChargingAction)
                ActionHandler?.CancelActionCharge();

            _state = value;
        }
    }

    /// <summary>
    /// FocusStateChanged is raised on every assignment, even when the value is unchanged.
    /// </summary>
    public FocusState CurrentFocusState
    {
        get => _currentFocusState;
        set
        {
            _currentFocusState = value;
            Events.InvokeFocusStateChanged(_currentFocusState);
        }
    }

    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 0.5 gives 0 and 0.7
    /// gives 1. Keyboard input gives -1, 0 or 1, and holding both keys cancels to 0.
    /// </summary>
    public int InputX =>
        ExternalInput is not null ? Convert.ToInt32(ExternalInput.Value.X) :
        InputsEnabled ? (Input.IsActionPressed(Actions.MoveRight) ? 1 : 0) - (Input.IsActionPressed(Actions.MoveLeft) ? 1 : 0) :
        0;

    /// <summary>
    /// Up counts as +1 and down as -1, the same signs IsValidClimbingInput tests.
    /// </summary>
    public int InputY =>
        ExternalInput is not null ? Convert.ToInt32(ExternalInput.Value.Y) :
        InputsEnabled ? (Input.IsActionPressed(Actions.MoveUp) ? 1 : 0) - (Input.IsActionPressed(Actions.MoveDown) ? 1 : 0) :
        0;

    /// <summary>
    /// Not flipped maps to enum value 0, flipped to 1.
    /// </summary>
    public PlayerOrientation Orientation => (PlayerOrientation)(_isFlipped ? 1 : 0);

    /// <summary>
    /// A missing BuffHandler counts as having no SpellDisable affliction.
    /// </summary>
    public bool CanCastSpells => (State == PlayerState.Active || State == PlayerState.ChargingAction || State == PlayerState.ChargingSpell) &&
                                 InputsEnabled &&
                                 CurrentFocusState == FocusState.None &&
                                 (BuffHandler?.HasStatusAffliction(StatusAffliction.SpellDisable) ?? false) == false;

    public bool CanInteract => (State == PlayerState.Active || State == PlayerState.Climbing) && InputsEnabled;

    /// <summary>
    /// Any focus other than None blocks input, including Portal focus after a portal is entered.
    /// </summary>
    public bool InputsEnabled => CurrentFocusState == FocusState.None && !InputsBlockedByStatusAffliction;

    /// <summary>
    /// Falls back to the node's own position when no collision shape is assigned.
    /// </summary>
    public Vector2 EffectiveGlobalPosition => Collision?.GetGlobalPosition() ?? GetGlobalPosition();

    /// <summary>
    /// Raises the point 25 units (negative Y is up in Godot 2D) and adds the offset for the current
    /// orientation.
    /// </summary>
    public Vector2 SpellCastGlobalPosition => GetGlobalPosition() + new Vector2(0, -25f) + PlayerData.GetCastingOffset(Orientation);

    /// <summary>
    /// Used as the base in 1 - pow(factor, delta) in the lerps below. A factor of 0 stops motion at
    /// once, and values closer to 1 let the player slide longer. Surfaces other than Snow and Ice
    /// use the default.
    /// </summary>
    private float SurfaceSlideFactor => _surface switch
    {
        Surface.Snow => General.SnowSurfaceSlideMultiplier,
        Surface.Ice => General.IceSurfaceSlideMultiplier,
        _ => General.DefaultSurfaceSlideMultiplier,
    };
#endregion Properties

/// <summary>
/// Impulses queued by ApplyForce (jump, jump-down, knockback). ApplyExternalForces adds them to
/// velocity in one step and then empties the list.
/// </summary>
private readonly List<Vector2> _externalForces = [];

    /// <summary>
    /// No member of this class sets the flag back to true.
    /// </summary>
    public void StopSendingPlayerState() => _stateUpdatesEnabled = false;

    /// <summary>
    /// Manual entry needs the Active state, while auto-trigger from an overlap works in any state
    /// except Dead. On success, focus becomes Portal and blocks input until SpawnInNewMap or
    /// ProcessPortalEntryFailed resets it.
    /// </summary>
    private bool EnterPortalIfValid(bool autoTrigger = false)
    {
        if (!InputsEnabled || !_overlappingPortalIdentifier.HasValue || SceneController.IsTransitioning)
            return false;

        if (!autoTrigger && State != PlayerState.Active)
            return false;
        if (autoTrigger && State == PlayerState.Dead)
            return false;

        CurrentFocusState = FocusState.Portal;

        Events.InvokePortalEntered(_overlappingPortalIdentifier.Value);
        Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.PortalEntry);
        return true;
    }

    /// <summary>
    /// Adds -75 to velocity Y and turns off collision mask layer 11 for ten physics ticks (about
    /// 0.17 s at 60 Hz). ResetJumpDown then turns the layer back on.
    /// </summary>
    private void ProcessJumpDown()
    {
        ApplyForce(new Vector2(0, -75));
        SetCollisionMaskValue(11, false);

        var timer = GetTree().CreateTimer(10 * _tickDuration);
        timer.Timeout += ResetJumpDown;
    }

    private void ResetJumpDown()
    {
        // While climbing, the State setter manages the environment mask, so the timer leaves layer
        // 11 alone.
        if (State != PlayerState.Climbing) SetCollisionMaskValue(11, true);
    }

    /// <summary>
    /// Needs a stored marker, no focus and the Active state. It only raises the event; moving the
    /// player is left to that event's handlers.
    /// </summary>
    private bool TeleportIfValid()
    {
        if (_overlappingTeleportMarker is null || CurrentFocusState != FocusState.None || State != PlayerState.Active)
            return false;

        Events.InvokeTeleportEntered(_overlappingTeleportMarker.TargetPosition);
        return true;
    }

    /// <summary>
    /// Floor contact is sampled before moving, so the handlers see the previous tick's result.
    /// After the state handler runs, the velocity override, clamp, MoveAndSlide, surface probe and
    /// animation follow in that order.
    /// </summary>
    private void ProcessMovement(float delta)
    {
        var wasOnFloor = IsOnFloor();

        // Landing turns the jump-release clip back on.
        if (wasOnFloor)
            _verticalSpellMovementApplied = false;

        var inputX = InputX;
        var inputY = InputY;
        var inputJump = InputsEnabled && Input.IsActionJustPressed(Actions.Jump);
        // The release clip is off while an EnergyBounce's vertical movement is in effect.
        var inputJumpRelease = InputsEnabled && !_verticalSpellMovementApplied && Input.IsActionJustReleased(Actions.Jump);
        var inputCrouch = InputsEnabled && Input.IsActionPressed(Actions.Crouch);

        // Being on the floor clears the flag first, so a fresh press on the same tick still sets
        // it.
        if (wasOnFloor)
            _jumpInputConsumed = false;
        if (inputJump)
            _jumpInputConsumed = true;

        switch (State)
        {
            case PlayerState.Active:
                ProcessActiveState(delta, wasOnFloor, inputX, inputY, inputJump, inputJumpRelease, inputCrouch);
                break;
            case PlayerState.Attacking:
                ProcessAttackingState(delta, wasOnFloor);
                break;
            case PlayerState.CastingSpell:
                ProcessCastingState(delta, wasOnFloor);
                break;
            case PlayerState.ChargingAction:
            case PlayerState.ChargingSpell:
                ProcessChargingState(delta, wasOnFloor, inputX, inputY, inputJump, inputCrouch);
                break;
            case PlayerState.Climbing:
                ProcessClimbingState(delta, inputX, inputY, inputJump);
                break;
            case PlayerState.Dead:
                ProcessDeadState(delta, wasOnFloor);
                break;
        }

        // When swimming, the limits are 80 / 0.15 ≈ 533.3 for vertical speed and 40 / 0.15 ≈ 266.7
        // for horizontal speed. Both axes clamp symmetrically, so rising speed has the same limit
        // as falling speed.
        var maxFallSpeed = _isSwimming ? 80f / .15f : General.MaxFallSpeed;
        var maxMoveSpeed = _isSwimming ? 40f / .15f : General.MaxHorizontalSpeed;

        if (_verticalVelocityOverride is not null)
        {
            _velocity.Y = _verticalVelocityOverride.GetValueOrDefault();
            _verticalVelocityOverride = null;
        }

        Velocity = new Vector2(Mathf.Clamp(_velocity.X, -maxMoveSpeed, maxMoveSpeed), Mathf.Clamp(_velocity.Y, -maxFallSpeed, maxFallSpeed));

        // The surface is probed only after a collision in this move, so airborne ticks keep the
        // last surface.
        var collision = MoveAndSlide();

        if (collision)
            ProcessSurface();

        // Passes the floor flag from before the move so ProcessAnimation can compare it with the
        // fresh IsOnFloor and detect a landing.
        ProcessAnimation(wasOnFloor, inputX != 0, inputY != 0);
    }

    /// <summary>
    /// Forces the ray to update its transform and cast immediately rather than waiting for the next
    /// physics step. A House counts as Wood. The change event fires only when the surface differs,
    /// and any other collider leaves the surface as it was.
    /// </summary>
    private void ProcessSurface()
    {
        _surfaceRayCast?.ForceUpdateTransform();
        _surfaceRayCast?.ForceRaycastUpdate();

        if (_surfaceRayCast is null || !_surfaceRayCast.IsColliding())
            return;

        switch (_surfaceRayCast.GetCollider())
        {
            case EnvironmentTiles tiles:
                if (tiles.Surface == _surface)
                    return;

                _surface = tiles.Surface;
                Events.InvokeGroundSurfaceChanged(_surface);
                break;
            case MovingPlatformTiles platformTiles:
                if (platformTiles.Surface == _surface)
                    return;

                _surface = platformTiles.Surface;
                Events.InvokeGroundSurfaceChanged(_surface);
                break;
            case House:
                if (Surface.Wood == _surface)
                    return;
                _surface = Surface.Wood;
                Events.InvokeGroundSurfaceChanged(_surface);
                break;
        }
    }

    /// <summary>
    /// Skipped when there is no RpcHandler. Missing sprite parts fall back to the Neutral face, the
    /// Idle body and a default playing flag.
    /// </summary>
    private void SendPlayerState()
    {
        if (Nodes.RpcHandler is null)
            return;

        Nodes.RpcHandler.SendPlayerState(EffectiveGlobalPosition, Sprite?.Display?.ActiveFaceAnimation ?? PlayerFaceAnimation.Neutral,
            Sprite?.Display?.ActiveBodyAnimation ?? PlayerBodyAnimation.Idle, Orientation, _isCrouching, Sprite?.Display?.AnimationIsPlaying ?? default);
    }

    private void OnCosmeticItemSelected(CosmeticSlotType slotType, CosmeticItem cosmeticItem)
    {
        CosmeticHandler.EquipItem(cosmeticItem, slotType);
    }

    private void OnEquipmentItemSelected(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
        EquipmentHandler.EquipItem(equipmentItem, slotType);
    }

    /// <summary>
    /// Placing furniture removes the item from the inventory by its unique identifier. Position and
    /// flip are not used here.
    /// </summary>
    private void OnFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
    {
        InventoryHandler.RemoveCosmeticItem(furnitureItem.UniqueIdentifier);
    }

    /// <summary>
    /// Consumables receive the slot index, while equipment and non-furniture cosmetics are
    /// equipped. Furniture is selectable only in the player house by its owner. A null _gameWorld
    /// fails the map check and reports InvalidFurnitureSelection.
    /// </summary>
    private void OnInventoryItemSelected(int inventorySlotIndex, Item item)
    {
        switch (item)
        {
            case ConsumableItem consumableItem:
                ConsumableHandler.ProcessInventoryItemSelection(consumableItem, inventorySlotIndex);
                break;
            case EquipmentItem equipmentItem:
                EquipmentHandler.EquipItem(equipmentItem);
                break;
            case CosmeticItem cosmeticItem:

                if (CosmeticData.IsFurnitureType(cosmeticItem.CosmeticType))
                {
                    if (_gameWorld?.MapIdentifier != MapIdentifier.PlayerHouse || _gameWorld?.IsMapOwner is false)
                    {
                        Events.InvokePlayerActionFailed(PlayerActionFailureReason.InvalidFurnitureSelection);
                        break;
                    }

                    Events.InvokeFurnitureItemSelected(cosmeticItem);
                    break;
                }

                CosmeticHandler.EquipItem(cosmeticItem);
                break;
        }
    }

    private void OnPlayerBestiaryEntryUpdated(EnemyIdentifier enemyIdentifier, int spiritLevel)
    {
        _enemySpiritEffect?.Play();
    }

    private void OnPlayerCosmeticSlotCleared(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        CosmeticHandler.Unequip(slotType, inventorySlotIndex);
    }

    private void OnPlayerCraftingRecipeAdded(ItemIdentifier itemIdentifier)
    {
        _craftingRecipeEffect?.Play();
    }

    private void OnPlayerEquipmentSlotCleared(EquipmentSlotType slotType, int? inventorySlotIndex)
    {
        EquipmentHandler.Unequip(slotType, inventorySlotIndex);
    }

    private void OnPlayerFaceAnimationChanged(PlayerFaceAnimation faceAnimation)
    {
        Sprite?.PlayFaceAnimation(faceAnimation, false);
    }

    private void OnPlayerInventoryItemsSwapped(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex)
    {
        InventoryHandler.SwapItems(inventoryCategory, targetSlotIndex, droppedSlotIndex);
    }

    private void OnPlayerInventorySortRequested()
    {
        InventoryHandler.Sort();
    }

    /// <summary>
    /// The tint follows the most recently added affliction.
    /// </summary>
    private void OnPlayerStatusAfflictionAdded(StatusAffliction statusAffliction, float? duration)
    {
        Sprite?.Display?.SetModulate(PlayerDisplayHandler.GetStatusAfflictionColor(statusAffliction));
    }

    /// <summary>
    /// Any removal resets the tint to white.
    /// </summary>
    private void OnPlayerStatusAfflictionRemoved(StatusAffliction statusAffliction)
    {
        Sprite?.Display?.SetModulate(Colors.White);
    }

    /// <summary>
    /// Only Consumables and Miscellaneous are removed by identifier, quantity and slot; other
    /// categories are ignored here.
    /// </summary>
    private void OnPlayerItemDestroyed(int itemSlotIndex, InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, int quantity)
    {
        switch (inventoryCategory)
        {
            case InventoryCategory.Consumables:
                InventoryHandler.RemoveConsumableItem(itemIdentifier, quantity, itemSlotIndex);
                break;
            case InventoryCategory.Miscellaneous:
                InventoryHandler.RemoveMiscellaneousItem(itemIdentifier, quantity, itemSlotIndex);
                break;
        }
    }

    /// <summary>
    /// Unique items are removed by identifier alone; the slot index is not used.
    /// </summary>
    private void OnPlayerUniqueItemDestroyed(InventoryCategory inventoryCategory, string uniqueIdentifier, int inventorySlotIndex)
    {
        switch (inventoryCategory)
        {
            case InventoryCategory.Cosmetics:
                InventoryHandler.RemoveCosmeticItem(uniqueIdentifier);
                break;
            case InventoryCategory.Equipment:
                InventoryHandler.RemoveEquipmentItem(uniqueIdentifier);
                break;
        }
    }

    /// <summary>
    /// Returns to Active unless dead, then starts another attack if the button is still held, so
    /// holding it chains swings.
    /// </summary>
    private void OnBasicAttackCompleted()
    {
        if (State != PlayerState.Dead)
            State = PlayerState.Active;

        if (Input.IsActionPressed(Actions.BasicAttack)) ProcessBasicAttack();
    }

    /// <summary>
    /// The body and the area get the same shape and position, so area overlaps match the physical
    /// hitbox whether crouched or standing.
    /// </summary>
    private void UpdateCollisions()
    {
        var shape = PlayerData.GetPlayerCollisionShape(_isCrouching);
        var position = PlayerData.GetPlayerCollisionPosition(_isCrouching);

        Collision?.SetShape(shape);
        Collision?.SetPosition(position);

        _areaCollision?.SetShape(shape);
        _areaCollision?.SetPosition(position);
    }

    /// <summary>
    /// Allowed from Active or a charging state. Switching to Attacking goes through the setter,
    /// which cancels any charge. Without a weapon it reports NoWeapon and the state stays as it
    /// was.
    /// </summary>
    private void ProcessBasicAttack()
    {
        if (State != PlayerState.Active && State != PlayerState.ChargingAction && State != PlayerState.ChargingSpell)
            return;

        if (!EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Weapon))
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.NoWeapon);
            return;
        }

        State = PlayerState.Attacking;

        Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.StaffSwing);

        Nodes.RpcHandler?.SendPlayerBasicAttackInitiated();
    }

    /// <summary>
    /// Each effect plays its sound and starts its particle emitter; a missing emitter or sound part
    /// is skipped.
    /// </summary>
    public void DisplayEffect(Effect effect)
    {
        switch (effect)
        {
            case Effect.LifeReplenished:
                Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.LifePotion);
                _healEffect?.SetEmitting(true);
                break;
            case Effect.ManaReplenished:
                Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.ManaPotion);
                _manaEffect?.SetEmitting(true);
                break;
            case Effect.SurvivalChance:
                Sprite?.SurvivalSoundEffects?.PlaySurvivalSound();
                _survivalEffect?.SetEmitting(true);
                break;
        }
    }

    /// <summary>
    /// Sets identity and class first, then enables physics and shows the node. PlayerInitialized is
    /// raised last, so its listeners see a ready player.
    /// </summary>
    public void Initialize(long playerId, string playerName, CharacterClass characterClass)
    {
        PlayerId = playerId;
        PlayerName = playerName;

        _playerName?.SetText(playerName);

        SetCharacterClass(characterClass);

        Events.InvokePlayerNameChanged(playerName);

        SetPhysicsProcess(true);
        Show();

        Events.InvokePlayerInitialized(this);
    }

    /// <summary>
    /// Ignored while dead and for damage of zero or less. Knockback trace: source at (100, 0),
    /// player at (0, 0) gives direction (-1, 0), times the multiplier, queued for the next
    /// ApplyExternalForces. If the positions coincide, Normalized yields zero and there is no
    /// knockback.
    /// </summary>
    public void ProcessDamage(int damage, Vector2 damageSourcePosition)
    {
        if (State == PlayerState.Dead || damage <= 0)
            return;

        // Damage interrupts a charge; the setter cancels it.
        if (State is PlayerState.ChargingAction or PlayerState.ChargingSpell)
            State = PlayerState.Active;

        Events.InvokePlayerDamaged(damage, GetGlobalPosition());

        var force = (GetGlobalPosition() - damageSourcePosition).Normalized();
        ApplyForce(new Vector2(force.X * General.PlayerKnockbackMultiplier, force.Y * General.PlayerKnockbackMultiplier));

        Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.Hurt);
        Sprite?.ProcessDamage();
    }

    public void SetCharacterClass(CharacterClass characterClass)
    {
        CharacterClass = characterClass;

        Sprite?.Display?.RefreshEffectDisplay(characterClass);

        Events.InvokePlayerClassChanged(characterClass);
    }

    /// <summary>
    /// Repeat calls do nothing. Buffs and the affliction tint are cleared before PlayerDied is
    /// raised.
    /// </summary>
    public void ProcessDeath()
    {
        if (State == PlayerState.Dead)
            return;

        State = PlayerState.Dead;

        BuffHandler?.Clear();
        Sprite?.Display?.SetModulate(Colors.White);

        Events.InvokePlayerDied();
    }

    /// <summary>
    /// Forces are not scaled by delta. Each one changes velocity once, the next time a handler
    /// applies forces. ProcessDeadState applies none, so forces queued while dead stay queued until
    /// the player leaves that state.
    /// </summary>
    public void ApplyForce(Vector2 force) => _externalForces.Add(force);

    public void OverrideVerticalVelocity(float verticalVelocity) => _verticalVelocityOverride = verticalVelocity;

    /// <summary>
    /// Sets Active from any state, without checking for Dead.
    /// </summary>
    public void ProcessRespawn()
    {
        State = PlayerState.Active;
        Events.InvokePlayerRespawned();
    }

    /// <summary>
    /// Clears only Npc and Portal focus; Chat or Cutscene focus carries over to the new map.
    /// </summary>
    public void SpawnInNewMap(Vector2 newGlobalPosition)
    {
        UpdatePositionAndResetMovement(newGlobalPosition);

        if (CurrentFocusState is FocusState.Npc or FocusState.Portal)
            CurrentFocusState = FocusState.None;

        ActionHandler?.ProcessTeleportCompleted();
    }

    /// <summary>
    /// Zeroing Velocity makes the next tick's _velocity start from rest. Resetting physics
    /// interpolation stops the node from visibly gliding from its old spot.
    /// </summary>
    public void UpdatePositionAndResetMovement(Vector2 newGlobalPosition)
    {
        Velocity = Vector2.Zero;

        SetGlobalPosition(newGlobalPosition);
        ResetPhysicsInterpolation();
    }

    public void ProcessLevelUp()
    {
        _levelUpEffect?.Play();
        Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.LevelUp);

        QuestHandler.RefreshAvailableQuests(true);
    }

    public void SetSpeedAdjustment(float speedAdjustment) => _speedAdjustment = speedAdjustment;

    private float EffectiveSpeed => PlayerData.DefaultSpeed * PlayerData.SpeedAdjustment + _speedAdjustment;

    /// <summary>
    /// Example: a _speedAdjustment of 20 gives (100 + 20) / 100 = 1.2, and -50 gives 0.5.
    /// </summary>
    private float RelativeSpeed => (100 + _speedAdjustment) / 100;

    /// <summary>
    /// Base climbing speed scaled by the current climbable's multiplier and by RelativeSpeed.
    /// </summary>
    private float EffectiveClimbingSpeed => PlayerData.ClimbingSpeed * _climbingSpeedMultiplier * RelativeSpeed;

    public void SetJump(int jump) => _jump = jump;

    /// <summary>
    /// Returns focus to None only if it is Portal, leaving other focus states intact.
    /// </summary>
    public void ProcessPortalEntryFailed()
    {
        if (CurrentFocusState == FocusState.Portal)
            CurrentFocusState = FocusState.None;
    }

    /// <summary>
    /// Crouching blocks the jump. Strength is halved while climbing and divided by 1.5 while
    /// swimming, with swimming taking precedence. With _jump = -300, climbing gives -150 and
    /// swimming -200. The force is queued, and setting Active takes the player off a climbable.
    /// </summary>
    private void ProcessJumpIfValid()
    {
        if (_isCrouching)
            return;

        var climbingAdjustment = State == PlayerState.Climbing ? _jump / 2f : _jump;
        var swimmingAdjustment = _isSwimming ? _jump / 1.5f : climbingAdjustment;

        ApplyForce(new Vector2(0, swimmingAdjustment));

        Sprite?.SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.Jump);

        State = PlayerState.Active;
    }

    /// <summary>
    /// Valid climbing input takes precedence. Otherwise this applies gravity, horizontal easing,
    /// then jump or crouch, the release clip, and finally the queued forces.
    /// </summary>
    private void ProcessActiveState(float delta, bool wasOnFloor, int inputX, int inputY, bool inputJump, bool inputJumpRelease,
        bool inputCrouch)
    {
        if (IsValidClimbingInput(inputY, false, wasOnFloor))
        {
            TransitionToClimbing(delta, inputY);
        }
        else
        {
            ApplyGravity(delta);

            // In the air, no input or input in the direction of current velocity uses AirIdle
            // friction, while input against the velocity uses AirMovement friction. On the floor,
            // the surface factor applies.
            var shouldSlowPlayer = inputX == 0 || (inputX > 0 && _velocity.X > 0) || (inputX < 0 && _velocity.X < 0);
            var slideFactor = wasOnFloor ? SurfaceSlideFactor : shouldSlowPlayer ? General.AirIdleFrictionMultiplier : General.AirMovementFrictionMultiplier;

            if (_isCrouching)
            {
                // While crouched, horizontal speed eases toward 0, input is ignored and the sprite
                // does not flip.
                _velocity.X = float.Lerp(_velocity.X, 0, 1f - MathF.Pow(slideFactor, delta));
            }
            else
            {
                // Frame-rate-independent easing. For example, a factor of 0.01 at delta 1/60 gives
                // pow ≈ 0.926, so about 7.4% of the gap to the target speed closes each tick.
                _velocity.X = float.Lerp(_velocity.X, inputX * EffectiveSpeed, 1f - MathF.Pow(slideFactor, delta));

                if (inputX > 0)
                {
                    FlipPlayer(false);
                }
                else if (inputX < 0)
                {
                    FlipPlayer(true);
                }
            }

            // Jumping needs ground or water. Crouch plus jump drops through layer 11 unless
            // MovementNormalize is active. Without a jump, crouching starts only with no
            // horizontal input, and any other input stands the player back up.
            if (inputJump && (wasOnFloor || _isSwimming))
            {
                if (inputCrouch && (BuffHandler?.HasStatusAffliction(StatusAffliction.MovementNormalize) ?? false) == false)
                    ProcessJumpDown();
                else
                    ProcessJumpIfValid();
            }

            else if (inputCrouch && inputX == 0) ProcessCrouchIfUncrouched();

            else if (_isCrouching) ProcessUncrouchIfCrouched();

            // Releasing jump in the air raises velocity Y to at least _jump / 2. With _jump =
            // -300, -260 becomes -150, while -100 stays as it is.
            if (inputJumpRelease && !wasOnFloor && _velocity.Y < _jump / 2) _velocity.Y = _jump / 2;
        }

        // Applied after the state logic, so a jump queued in this tick takes effect on this tick's
        // velocity.
        ApplyExternalForces();
    }

    /// <summary>
    /// Landing re-enables climbing as a side effect. Holding no vertical input keeps an existing
    /// climb going.
    /// </summary>
    private bool IsValidClimbingInput(int inputY, bool isClimbing = false, bool wasOnFloor = false)
    {
        if (wasOnFloor)
            _climbingEnabled = true;
        if (!_climbingEnabled)
            return false;

        return (inputY == 0 && isClimbing) || (_isBottomInsideClimbableArea && inputY < 0) || (_isTopInsideClimbableArea && inputY > 0);
    }

    /// <summary>
    /// The State setter clears the environment collision mask. Horizontal speed is zeroed, and
    /// vertical speed eases toward the input times the climbing speed.
    /// </summary>
    private void TransitionToClimbing(float delta, int inputY)
    {
        State = PlayerState.Climbing;

        _velocity.X = 0;
        _velocity.Y = float.Lerp(_velocity.Y, inputY * EffectiveClimbingSpeed, 1f - MathF.Pow(SurfaceSlideFactor, delta));
    }

    /// <summary>
    /// On the floor the factor is 0, so pow gives 0, the lerp weight is 1 and horizontal speed
    /// stops at once. In the air it eases with AirIdle friction.
    /// </summary>
    private void ProcessAttackingState(float delta, bool wasOnFloor)
    {
        ApplyGravity(delta);
        _velocity.X = float.Lerp(_velocity.X, 0, 1f - MathF.Pow(wasOnFloor ? 0f : General.AirIdleFrictionMultiplier, delta));

        ApplyExternalForces();

        ProcessUncrouchIfCrouched();
    }

    /// <summary>
    /// On the ground this uses surface friction, so sliding on ice continues while casting.
    /// </summary>
    private void ProcessCastingState(float delta, bool wasOnFloor)
    {
        ApplyGravity(delta);
        _velocity.X = float.Lerp(_velocity.X, 0, 1f - MathF.Pow(wasOnFloor ? SurfaceSlideFactor : General.AirIdleFrictionMultiplier, delta));

        ApplyExternalForces();

        ProcessUncrouchIfCrouched();
    }

    /// <summary>
    /// Movement input, a ground jump or crouch input cancels the charge and runs Active handling
    /// this same tick with the release clip off. The early return skips the uncrouch below, which
    /// would otherwise undo a crouch just started.
    /// </summary>
    private void ProcessChargingState(float delta, bool wasOnFloor, int inputX, int inputY, bool inputJump, bool inputCrouch)
    {
        if (IsValidClimbingInput(inputY, false, wasOnFloor))
        {
            TransitionToClimbing(delta, inputY);
        }
        else
        {
            if (inputX != 0 || inputJump && wasOnFloor || inputCrouch)
            {
                State = PlayerState.Active;
                ProcessActiveState(delta, wasOnFloor, inputX, inputY, inputJump, false, inputCrouch);
                return;
            }
            else
            {
                ApplyGravity(delta);
                _velocity.X = float.Lerp(_velocity.X, 0, 1f - MathF.Pow(wasOnFloor ? SurfaceSlideFactor : General.AirIdleFrictionMultiplier, delta));
            }
        }

        ProcessUncrouchIfCrouched();
        ApplyExternalForces();
    }

    /// <summary>
    /// A jump keeps vertical speed, sets horizontal speed from input, then jumps at half strength
    /// and leaves climbing.
    /// </summary>
    private void ProcessClimbingState(float delta, int inputX, int inputY, bool inputJump)
    {
        if (inputJump)
        {
            _velocity = new Vector2(inputX * EffectiveSpeed, _velocity.Y);
            ProcessJumpIfValid();
        }
        else
        {
            if (IsValidClimbingInput(inputY, true))
            {
                _velocity.X = 0;
                _velocity.Y = float.Lerp(_velocity.Y, inputY * EffectiveClimbingSpeed, 1f - MathF.Pow(SurfaceSlideFactor, delta));
            }
            else
            {
                // Without valid climb input the player falls back to Active with wasOnFloor false,
                // so the floor-only paths (ground jump, climbing re-enable) are skipped this tick.
                // Forces are applied there, which leaves the call below with an empty list.
                State = PlayerState.Active;
                ProcessActiveState(delta, false, inputX, inputY, inputJump, false, false);
            }
        }

        ProcessUncrouchIfCrouched();
        ApplyExternalForces();
    }

    /// <summary>
    /// Only gravity and friction apply: no input, no state changes and no queued forces.
    /// </summary>
    private void ProcessDeadState(float delta, bool wasOnFloor)
    {
        ApplyGravity(delta);
        _velocity.X = float.Lerp(_velocity.X, 0, 1f - MathF.Pow(wasOnFloor ? 0f : General.AirIdleFrictionMultiplier, delta));
    }

    /// <summary>
    /// Adds 980 * delta per tick, about 16.3 at delta 1/60, before the speed clamp.
    /// </summary>
    private void ApplyGravity(float delta) => _velocity.Y += 100 * 9.8f * delta;

    /// <summary>
    /// The default branch covers Active. Climb animates only while moving with vertical input.
    /// </summary>
    private void ProcessAnimation(bool wasOnFloor, bool activeXInput, bool activeYInput)
    {
        switch (State)
        {
            case PlayerState.Dead:
                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Death, false);
                Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Death, true, false);
                break;
            case PlayerState.CastingSpell:
                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Cast, false);
                Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Cast, true, false);
                break;
            case PlayerState.ChargingAction or PlayerState.ChargingSpell:
                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Charge, false);
                Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Charge, true, false);
                break;
            case PlayerState.Climbing:
                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Neutral, false);
                Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Climb, Velocity.Y != 0 && activeYInput, false);
                break;
            case PlayerState.Attacking:
                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Swing, false);
                Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Swing, true, false);
                break;
            default:
                if (_isCrouching)
                {
                    Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Crouch, true, false);
                }
                else
                {
                    var isNotOnFloor = !IsOnFloor();

                    // Land is requested on the tick the player touches down. Run needs both input
                    // and nonzero speed, so input with no horizontal speed shows Idle.
                    if (isNotOnFloor) Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Jump, true, false);

                    else if (!wasOnFloor && !isNotOnFloor) Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Land, true, false);

                    else if (activeXInput && Velocity.X != 0) Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Run, true, false);
                    else Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Idle, true, false);
                }

                Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Neutral, false);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the collision shapes only when the crouch flag actually changes.
    /// </summary>
    private void ProcessCrouchIfUncrouched()
    {
        if (_isCrouching)
            return;

        _isCrouching = true;
        UpdateCollisions();
    }

    /// <summary>
    /// Like crouching, this rebuilds the shapes only on an actual change.
    /// </summary>
    private void ProcessUncrouchIfCrouched()
    {
        if (!_isCrouching)
            return;

        _isCrouching = false;
        UpdateCollisions();
    }

    /// <summary>
    /// _isFlipped drives Orientation and therefore the cast position as well as the sprite.
    /// </summary>
    private void FlipPlayer(bool flip)
    {
        if (flip == _isFlipped)
            return;

        _isFlipped = flip;
        Sprite?.FlipSprite(flip);
    }

    /// <summary>
    /// Adds every queued force to the working velocity, then empties the queue.
    /// </summary>
    private void ApplyExternalForces()
    {
        _velocity = _externalForces.Aggregate(_velocity, (current, force) => current + force);
        _externalForces.Clear();
    }

    /// <summary>
    /// Entering an auto-triggering portal tries to enter it at once. A cutscene area fires only if
    /// ShouldShowCutscene allows it.
    /// </summary>
    private void OnPlayerAreaAreaEntered(Area2D area)
    {
        switch (area)
        {
            case Portal portal:
                _overlappingPortalIdentifier = portal.Identifier;
                if (portal.AutoTrigger)
                    EnterPortalIfValid(true);
                break;
            case TeleportMarker teleportMarker:
                _overlappingTeleportMarker = teleportMarker;
                break;
            case CutsceneTriggerArea cutsceneTriggerArea when CutsceneController.ShouldShowCutscene(cutsceneTriggerArea.Cutscene):
                Events.InvokeCutsceneTriggered(cutsceneTriggerArea.Cutscene);
                break;
            case EventTriggerArea eventTriggerArea:
                Events.InvokeEventTriggerEntered(eventTriggerArea.Trigger, eventTriggerArea.GlobalPosition, eventTriggerArea.Name);
                break;
        }
    }

    /// <summary>
    /// Any portal exit clears the stored identifier, whichever portal was stored. Cutscene areas
    /// need nothing on exit.
    /// </summary>
    private void OnPlayerAreaAreaExited(Area2D area)
    {
        switch (area)
        {
            case Portal:
                _overlappingPortalIdentifier = null;
                break;
            case TeleportMarker:
                _overlappingTeleportMarker = null;
                break;
            case EventTriggerArea eventTriggerArea:
                Events.InvokeEventTriggerExited(eventTriggerArea.Trigger, eventTriggerArea.Name);
                break;
        }
    }

    /// <summary>
    /// Only bodies implementing IClimbable count; other bodies are ignored.
    /// </summary>
    private void OnPlayerTopAreaBodyEntered(Node2D body)
    {
        if (body is not IClimbable climbable)
            return;

        _isTopInsideClimbableArea = true;
        _climbingSpeedMultiplier = climbable.ClimbingSpeedMultiplier;
    }

    /// <summary>
    /// Ends a climb only if the bottom area is also outside, and disables climbing until the player
    /// lands.
    /// </summary>
    private void OnPlayerTopAreaBodyExited(Node2D body)
    {
        if (body is not IClimbable)
            return;

        if (State == PlayerState.Climbing && !_isBottomInsideClimbableArea)
            State = PlayerState.Active;

        _climbingEnabled = false;
        _isTopInsideClimbableArea = false;
    }

    private void OnPlayerBottomAreaBodyEntered(Node2D body)
    {
        if (body is not IClimbable climbable)
            return;

        _isBottomInsideClimbableArea = true;
        _climbingSpeedMultiplier = climbable.ClimbingSpeedMultiplier;
    }

    /// <summary>
    /// Ends a climb only if the top area is also outside. Unlike the top exit, it leaves climbing
    /// enabled.
    /// </summary>
    private void OnPlayerBottomAreaBodyExited(Node2D body)
    {
        if (body is not IClimbable)
            return;

        if (State == PlayerState.Climbing && !_isTopInsideClimbableArea)
            State = PlayerState.Active;

        _isBottomInsideClimbableArea = false;
    }

    /// <summary>
    /// Needs input enabled. Consumables go through without a slot index. Furniture must be in the
    /// cosmetics inventory by identifier, and there is no house or owner check here.
    /// </summary>
    private void OnItemBarSlotActivated(Item item)
    {
        if (!InputsEnabled)
            return;

        switch (item)
        {
            case ConsumableItem consumableItem:
                ConsumableHandler.ProcessInventoryItemSelection(consumableItem);
                break;
            case EquipmentItem equipmentItem:
                EquipmentHandler.EquipItem(equipmentItem);
                break;
            case CosmeticItem cosmeticItem:

                if (CosmeticData.IsFurnitureType(cosmeticItem.CosmeticType))
                {
                    var hasItem = InventoryHandler.HasItem(InventoryCategory.Cosmetics, cosmeticItem.Identifier);

                    if (!hasItem)
                    {
                        Events.InvokePlayerActionFailed(PlayerActionFailureReason.FurnitureNotAvailable);
                        break;
                    }

                    Events.InvokeFurnitureItemSelected(cosmeticItem);
                    break;
                }

                CosmeticHandler.EquipItem(cosmeticItem);
                break;
        }
    }

    /// <summary>
    /// Clears focus only when it was set by an NPC.
    /// </summary>
    private void OnNpcInteractionEnded(NpcIdentifier npcIdentifier)
    {
        if (CurrentFocusState == FocusState.Npc)
            CurrentFocusState = FocusState.None;
    }

    /// <summary>
    /// Any start of an NPC interaction sets Npc focus; the arguments are not used.
    /// </summary>
    private void OnNpcInteractionInitiated(NpcTemplate? npcTemplate, List<QuestIdentifier> availableQuests, HashSet<QuestIdentifier> completableQuests) =>
        CurrentFocusState = FocusState.Npc;

    private void OnPartyCreated(PartyState partyState)
    {
        _playerName?.DisplayPartyBanner(true);
    }

    private void OnPartyWithdrawn()
    {
        _playerName?.DisplayPartyBanner(false);
    }

    /// <summary>
    /// Chat focus replaces whatever focus was active, and unfocusing clears only Chat.
    /// </summary>
    private void OnChatInputFocused() => CurrentFocusState = FocusState.Chat;

    private void OnChatInputUnfocused()
    {
        if (CurrentFocusState == FocusState.Chat)
            CurrentFocusState = FocusState.None;
    }

    /// <summary>
    /// Picks the IInteractable closest to the player node by global position. Only a strictly
    /// closer area replaces the current pick, so ties keep the earlier one. Returns false when
    /// nothing qualifies, so the caller leaves the event unhandled.
    /// </summary>
    private bool AttemptInteraction()
    {
        if (!CanInteract)
            return false;

        var overlappingAreas = _interactionArea?.GetOverlappingAreas();
        if (overlappingAreas is null || overlappingAreas.Count == 0)
            return false;

        var closestDistance = float.MaxValue;
        IInteractable? interactable = null;
        var currentPosition = GetGlobalPosition();

        foreach (var area in overlappingAreas)
        {
            if (area is not IInteractable newInteractable)
                continue;

            var newDistance = currentPosition.DistanceTo(area.GetGlobalPosition());
            if (newDistance >= closestDistance)
                continue;

            closestDistance = newDistance;
            interactable = newInteractable;
        }

        if (interactable is null)
            return false;

        interactable.Interact();
        return true;
    }

    /// <summary>
    /// Toggles visibility; does nothing when no wheel is assigned.
    /// </summary>
    private void ToggleExpressionWheel() => _expressionWheel?.SetVisible(!_expressionWheel.IsVisible());

/// <summary>
/// Each value is handled by DisplayEffect.
/// </summary>
public enum Effect { LifeReplenished, ManaReplenished, SurvivalChance }

/// <summary>
/// Any value other than None turns off InputsEnabled, and with it keyboard movement, spells,
/// interaction and item bar use.
/// </summary>
public enum FocusState { None, Npc, Chat, Cutscene, Portal }
}
