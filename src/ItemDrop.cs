/*
 * Runs one pickup drop as a rigid body through a spawn, wait and removal cycle. Spawn sets its
 * identity, icon and launch impulse, and starts the per-frame bobbing and a 60-second expiry. When
 * a player body enters its area it raises PickupTriggered, and ApplyPlayerPickup then fades it
 * while pulling it toward the player. Either fade ends by raising Removed, and Reset clears the
 * state so the same instance can be spawned again.
 */
using System;
using Godot;

public partial class ItemDrop : RigidBody2D, IResettable
{
    /// <summary>
    /// Scaled by the physics delta in _PhysicsProcess, so at 60 ticks per second each tick applies
    /// about 1667 units of force toward the player.
    /// </summary>
    private const int PickupForceMultiplier = 100000;
    private const int ShadowWidth = 24;

    /// <summary>
    /// Base sprite position; UpdateSpritePosition bobs the sprite's offset around this Y of -6.
    /// </summary>
    private static readonly Vector2 _itemDropSpriteOffset = new(0f, -6f);
    /// <summary>
    /// Tweening self_modulate fades only the sprite itself, not its children.
    /// </summary>
    private static readonly NodePath _alphaNodePath = new("self_modulate:a");

    public delegate void PickupTriggeredEventHandler(
        ulong uniqueDropIdentifier, ItemIdentifier itemIdentifier, InventoryCategory inventoryCategory);

    public delegate void RemovedEventHandler(ulong uniqueDropIdentifier);

    public event PickupTriggeredEventHandler? PickupTriggered;
    public event RemovedEventHandler? Removed;

    private double _elapsedTime;
    private bool _expired;
    private InventoryCategory? _inventoryCategory;
    [Export]
    private Sprite2D? _itemDropSprite;
    private ItemIdentifier? _itemIdentifier;
    private bool _pickupConfirmed;
    private Player? _player;
    [Export]
    private StaticShadow? _staticShadow;
    /// <summary>
    /// Null until Spawn and again after Reset; events carrying it are only raised while it is set.
    /// </summary>
    private ulong? _uniqueDropIdentifier;
    private Tween? _fadeTween;

    public override void _Ready()
    {
        _player = GetNode<Player>(NodePaths.Player);

        _staticShadow?.SetShadowWidth(ShadowWidth);
        _itemDropSprite?.SetPosition(_itemDropSpriteOffset);
    }

    public override void _Process(double delta)
    {
        _elapsedTime += delta;
        UpdateSpritePosition();

        if (_elapsedTime > 60d) _expired = true;

        // Processing is switched off right after the tween starts, so this block runs once and
        // only one expiry fade is created.
        if (_expired && !_pickupConfirmed)
        {
            _fadeTween = CreateTween();
            var expirationTween = _fadeTween.TweenProperty(_itemDropSprite, _alphaNodePath, 0, 1d)
                .SetEase(Tween.EaseType.In);
            expirationTween.Finished += ProcessRemoval;
            SetProcess(false);
        }
    }

    public override void _PhysicsProcess(double delta)
    {
        if (_player is null) return;

        // Only enabled after pickup, so the drop is drawn toward the player's effective position
        // while it fades out.
        var direction = GetGlobalPosition().DirectionTo(_player.EffectiveGlobalPosition);
        ApplyCentralForce(direction * PickupForceMultiplier * (float)delta);
    }

    public void Spawn(ulong uniqueDropIdentifier, ItemIdentifier itemIdentifier, InventoryCategory inventoryCategory,
        Vector2 initialImpulse)
    {
        _uniqueDropIdentifier = uniqueDropIdentifier;
        _itemIdentifier = itemIdentifier;
        _inventoryCategory = inventoryCategory;

        var itemIcon = ItemDisplayHandler.GetItemIcon(itemIdentifier, CosmeticColor.None);
        _itemDropSprite?.SetTexture(itemIcon);

        ApplyCentralImpulse(initialImpulse);
        SetCollisionMaskValue(1, true); // Collision with Environment.
        SetCollisionMaskValue(11, true);

        // Attraction stays off until pickup; processing drives the bobbing and the expiry timer.
        SetPhysicsProcess(false);
        SetProcess(true);
    }

    public void ApplyPlayerPickup()
    {
        if (_itemIdentifier is null) return;

        _pickupConfirmed = true;
        // Clearing the mask and stopping processing means a collected drop can neither be blocked
        // nor start the slower expiry fade.
        SetCollisionMask(0);
        SetProcess(false);

        _fadeTween = CreateTween();
        var pickupTween = _fadeTween.TweenProperty(_itemDropSprite, _alphaNodePath, 0, 0.5);
        // Both fade paths end in ProcessRemoval, which reports the drop as Removed.
        pickupTween.Finished += ProcessRemoval;

        Events.InvokePlayerItemPickedUp(_itemIdentifier.Value);

        SetPhysicsProcess(true);
    }

    public void MoveToTarget(Transform2D target)
    {
        SetLinearVelocity(Vector2.Zero);
        SetAngularVelocity(0);
        SetGlobalTransform(target);

        // Setting the transform on the physics server as well moves the physics body at once, and
        // resetting interpolation avoids drawing a frame between the old and new positions.
        PhysicsServer2D.BodySetState(GetRid(), PhysicsServer2D.BodyState.Transform, target);
        ResetPhysicsInterpolation();
    }

    public void Reset()
    {
        // Killing the tween stops an old fade from raising Removed after reuse. Processing flags
        // are left alone here, because Spawn sets them.
        _fadeTween?.Kill();
        _fadeTween = null;
        _elapsedTime = 0d;
        _expired = false;
        _inventoryCategory = null;
        _itemIdentifier = null;
        _pickupConfirmed = false;
        _uniqueDropIdentifier = null;

        _itemDropSprite?.SetSelfModulate(Colors.White);
    }

    private void ProcessRemoval()
    {
        // Skipped once Reset has cleared the identifier.
        if (!_uniqueDropIdentifier.HasValue) return;

        Removed?.Invoke(_uniqueDropIdentifier.Value);
    }

    private void OnItemDropAreaBodyEntered(Node2D body)
    {
        // Ignored before Spawn, after Reset and once expired, so a drop that is fading out after
        // expiry cannot be collected.
        if (!_itemIdentifier.HasValue || !_inventoryCategory.HasValue || _expired) return;
        if (body is not Player) return;

        if (_uniqueDropIdentifier.HasValue)
            PickupTriggered?.Invoke(_uniqueDropIdentifier.Value, _itemIdentifier.Value,
                _inventoryCategory.Value);
    }

    private void UpdateSpritePosition()
    {
        // The offset's Y swings between -9 and -3, with a period of about 2.1 seconds (2π/3).
        _itemDropSprite?.SetOffset(new Vector2(0f, _itemDropSpriteOffset.Y + 3 * MathF.Sin(3 * (float)_elapsedTime)));
    }
}
