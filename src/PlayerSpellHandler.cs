public partial class PlayerSpellHandler : Node
{
    /// <summary>
    /// Levels keyed by spell; a key present with value 0 is rejected at selection as lacking
    /// points, while a missing key is ignored silently.
    /// </summary>
    public Dictionary<SpellIdentifier, int> SpellLevels { get; private set; } = [];

    private SpellIdentifier? _activeSpellIdentifier;
    /// <summary>
    /// Attributes resolved for the spell's level when it was selected; together with
    /// _activeSpellIdentifier this is the spell that the charge timer, cast timer and release
    /// handling act on, and both are cleared together once it finishes or is released.
    /// </summary>
    private ISpellAttributes? _activeSpellAttributes;
    // Whether a releasable spell is still being held after casting
    private bool _pendingRelease;
    // Used to track the cast timer state to determine when to complete the spell cast
    private bool _castTimerActive;

    [Export]
    private Player? _player;
    private PlayerSpells? _playerSpells;
    [Export]
    private Timer? _spellCastTimer;
    [Export]
    private Timer? _spellChargeTimer;
    // Maps each spell identifier to its cooldown expiration timestamp (-1 = infinite cooldown)
    private readonly Dictionary<SpellIdentifier, long> _spellCooldownExpirations = [];
    // Duration of the body casting animation
    private readonly double _castAnimationDuration = Utilities.GetAnimationDuration(_playerBodySpriteFrames, PlayerData.GetBodyAnimationName(PlayerBodyAnimation.Cast));
    // Duration of the body charging animation
    private readonly double _chargeAnimationDuration = Utilities.GetAnimationDuration(_playerBodySpriteFrames, PlayerData.GetBodyAnimationName(PlayerBodyAnimation.Charge));
    // Shared body SpriteFrames used for animation duration lookup
    private static readonly SpriteFrames _playerBodySpriteFrames = ResourceLoader.Load<SpriteFrames>("res://assets/player/body/body.tres");

    /// <summary>
    /// Milliseconds since DateTime's epoch in UTC; cooldown expirations are stored on the same
    /// scale so they can be compared directly.
    /// </summary>
    private static long CurrentTime => DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;

    public event SpellReleasedEventHandler? SpellReleased;
    public delegate void SpellReleasedEventHandler(SpellIdentifier spellIdentifier);

    public override void _Ready()
    {
        _playerSpells = GetNode<PlayerSpells>(NodePaths.PlayerSpells);

        // Paired with the removals in _ExitTree so these handlers are no longer invoked once the
        // node has left the tree.
        Events.PlayerLevelChanged += OnPlayerLevelChanged;
        Events.PlayerSpellSelected += OnPlayerSpellSelected;
        Events.PlayerSpellUnselected += OnPlayerSpellUnselected;
    }

    public override void _ExitTree()
    {
        Events.PlayerLevelChanged -= OnPlayerLevelChanged;
        Events.PlayerSpellSelected -= OnPlayerSpellSelected;
        Events.PlayerSpellUnselected -= OnPlayerSpellUnselected;
    }

    public void SetSpellLevel(SpellIdentifier spellIdentifier, int spellLevel)
    {
        SpellLevels[spellIdentifier] = spellLevel;
        Events.InvokePlayerSpellLevelChanged(spellIdentifier, spellLevel);
        Events.InvokePlayerUnallocatedSpellPointsChanged(UnallocatedSpellPoints);
        Events.InvokePlayerUnlockableSpellsChanged(UnlockableSpells);
    }

    public void SetSpellLevels(Dictionary<SpellIdentifier, int> spellLevels)
    {
        // Stores the caller's dictionary itself, so later SetSpellLevel calls write into that same
        // instance.
        SpellLevels = spellLevels;
        Events.InvokePlayerSpellLevelsChanged(SpellLevels);
        Events.InvokePlayerUnallocatedSpellPointsChanged(UnallocatedSpellPoints);
        Events.InvokePlayerUnlockableSpellsChanged(UnlockableSpells);
    }

    public bool HasSpellLevel(SpellIdentifier spellIdentifier)
    {
        // False both when the spell is absent and when its level is 0.
        return SpellLevels.TryGetValue(spellIdentifier, out int spellLevel) && spellLevel > 0;
    }

    // Stops any active charge timer
    public void CancelSpellCharge()
    {
        _spellChargeTimer?.Stop();
    }

    public void SetSpellCooldown(SpellIdentifier spellIdentifier, double cooldown)
    {
        // Any negative cooldown is stored as -1, meaning no expiry; the event still receives the
        // raw value.
        long cooldownExpiration = cooldown < 0 ? -1 : GetCooldownExpiration(cooldown);
        _spellCooldownExpirations[spellIdentifier] = cooldownExpiration;
        Events.InvokePlayerSpellCooldownSet(spellIdentifier, cooldown);
    }

    private void OnPlayerSpellSelected(SpellIdentifier spellIdentifier)
    {
        // Spells missing from SpellLevels return here with no failure event, unlike a level of 0
        // below.
        if (_player?.CanCastSpells != true || !SpellLevels.TryGetValue(spellIdentifier, out int spellLevel))
            return;

        if (spellLevel == 0)
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.InsufficientPoints);
            return;
        }

        if (_player?.EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Weapon) == false)
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.NoWeapon);
            return;
        }

        // Blocks both a positive remaining time and the -1 infinite marker.
        if (GetSpellCooldown(spellIdentifier) != 0)
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.InCooldown);
            return;
        }

        ISpellAttributes? spellAttributes = SpellData.GetSpellAttributes(spellIdentifier, spellLevel);
        if (spellAttributes is null)
            return;

        // Stops the running charge timer when another spell is selected, so its timeout does not
        // cast the newly active spell after a charge meant for the old one.
        if (_player?.State == PlayerState.ChargingSpell && _activeSpellIdentifier != spellIdentifier)
            CancelSpellCharge();

        _activeSpellIdentifier = spellIdentifier;
        _activeSpellAttributes = spellAttributes;
        HandleSpellCharge(spellAttributes);
    }

    // Gets the remaining cooldown duration in seconds (-1 if infinite)
    public double GetSpellCooldown(SpellIdentifier spellIdentifier)
    {
        if (!_spellCooldownExpirations.TryGetValue(spellIdentifier, out long cooldownExpiration))
            return 0;

        if (cooldownExpiration < 0)
            return -1;

        // Example: an expiration 1500 ms ahead gives 1.5; an expiration already passed is clamped
        // to 0.
        return Math.Max(cooldownExpiration - CurrentTime, 0) / 1000.0;
    }

    // Raises the SpellReleased event
    public void InvokeSpellReleased(SpellIdentifier spellIdentifier)
    {
        SpellReleased?.Invoke(spellIdentifier);
    }

    /// <summary>
    /// Convert.ToInt64 rounds to the nearest millisecond, so a 2.5 second cooldown expires 2500 ms
    /// from now.
    /// </summary>
    private static long GetCooldownExpiration(double cooldown) => CurrentTime + Convert.ToInt64(cooldown * 1000);

    private void HandleSpellCharge(ISpellAttributes attributes)
    {
        // A null _player fails this pattern and returns, so _player is non-null below.
        if (_player?.State is not (PlayerState.Active or PlayerState.ChargingSpell) || _activeSpellIdentifier is null)
            return;

        if (_player.StatHandler.Mana < attributes.ManaCost)
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.InsufficientMana);
            return;
        }

        if (attributes is IChargeableSpell chargeableSpell)
        {
            _player.State = PlayerState.ChargingSpell;
            // The charge lasts the charge animation plus the spell's own charging time; its
            // timeout calls HandleSpellCast(true).
            _spellChargeTimer?.Start(_chargeAnimationDuration + chargeableSpell.ChargingDuration);
            DisplayChargingAnimation();
        }
        else
        {
            // Spells without a charge phase are cast at once with no charge requirement.
            HandleSpellCast(false);
        }
    }

    private void DisplayChargingAnimation()
    {
        if (_player?.Sprite is null)
            return;

        _player.Sprite.PlayFaceAnimation(PlayerFaceAnimation.Charge);
        _player.Sprite.PlayBodyAnimation(PlayerBodyAnimation.Charge);
    }

    // Executes the spell: deducts mana, processes effects, sets cooldown, and starts cast timer
    private void HandleSpellCast(bool requiredCharge)
    {
        if (_player is null || _activeSpellIdentifier is null || _activeSpellAttributes is null)
            return;
        // A charge-timer timeout only casts if the player is still charging; any other state means
        // the charge was interrupted.
        if (requiredCharge && _player.State != PlayerState.ChargingSpell)
            return;
        if (!requiredCharge && _player.State is not (PlayerState.Active or PlayerState.ChargingSpell))
            return;

        // Mana is checked again because it can drop between selection and the end of a charge.
        if (_player.StatHandler.Mana < _activeSpellAttributes.ManaCost)
        {
            Events.InvokePlayerSpellFailed(SpellFailureReason.InsufficientMana);
            return;
        }

        _player.StatHandler.Mana -= _activeSpellAttributes.ManaCost;
        _playerSpells?.ProcessPlayerSpellCast(_player, _activeSpellIdentifier.Value, _activeSpellAttributes);

        float cooldown = _activeSpellAttributes is ICooldownSpell cooldownSpell ? SpellData.GetSpellCooldown(cooldownSpell.BaseCooldown, _player.StatHandler.Willpower) : 0;
        if (cooldown > 0)
            SetSpellCooldown(_activeSpellIdentifier.Value, -1);

        // Spells with no casting phase finish immediately and skip the cast timer.
        if (_activeSpellAttributes is not ICastableSpell castableSpell)
        {
            HandlePostCast();
            return;
        }

        _player.State = PlayerState.CastingSpell;
        _spellCastTimer?.Start(_castAnimationDuration + castableSpell.CastingDuration);
        // Stays true until HandlePostCast runs, which makes OnPlayerSpellUnselected ignore a
        // release during the cast.
        _castTimerActive = true;

        if (castableSpell.IsReleasable)
            _pendingRelease = true;

        DisplayCastingAnimation(SpellDisplayHandler.ShouldDisplayCastEffect(_activeSpellIdentifier.Value));
    }

    private void OnPlayerSpellUnselected(SpellIdentifier spellIdentifier)
    {
        // Cleared before the checks so that a release during the cast lets HandlePostCast complete
        // the spell normally later.
        _pendingRelease = false;

        // Only the active, releasable spell is released here, and only after its cast timer has
        // finished; Hit is never released this way.
        if (_castTimerActive || _player is null || _player.State == PlayerState.Dead || spellIdentifier == SpellIdentifier.Hit ||
            !_activeSpellIdentifier.HasValue || _activeSpellIdentifier.Value != spellIdentifier ||
            _activeSpellAttributes is not ICastableSpell { IsReleasable: true })
            return;

        _player.State = PlayerState.Active;
        _activeSpellIdentifier = null;
        _activeSpellAttributes = null;
        InvokeSpellReleased(spellIdentifier);
        // Local listeners are notified first, then the release is sent to the network handler if
        // one exists.
        Nodes.RpcHandler?.SendPlayerSpellReleased(spellIdentifier);
    }

    // Plays cast animations; displayCastEffect controls the visual VFX overlay
    private void DisplayCastingAnimation(bool displayCastEffect)
    {
        if (_player?.Sprite is null)
            return;

        _player.Sprite.PlayFaceAnimation(PlayerFaceAnimation.Cast);
        _player.Sprite.PlayBodyAnimation(PlayerBodyAnimation.Cast, displayCastEffect: displayCastEffect);
    }

    // Restores player state and invokes cast completion (unless holding a releasable spell)
    private void HandlePostCast()
    {
        _castTimerActive = false;

        // While a releasable spell is held, the player stays in CastingSpell with the spell kept
        // active until OnPlayerSpellUnselected releases it.
        if (_player is null || _player.State == PlayerState.Dead || _pendingRelease)
            return;

        _player.State = PlayerState.Active;

        // A releasable spell whose key was let go during the cast is released here instead of in
        // OnPlayerSpellUnselected.
        if (_activeSpellIdentifier.HasValue && _activeSpellAttributes is ICastableSpell { IsReleasable: true })
        {
            InvokeSpellReleased(_activeSpellIdentifier.Value);
            Nodes.RpcHandler?.SendPlayerSpellReleased(_activeSpellIdentifier.Value);
        }

        _activeSpellIdentifier = null;
        _activeSpellAttributes = null;
        // Fires only on completion paths, not while a held release is still pending.
        Events.InvokePlayerSpellCastCompleted();
    }

    // Charge timer expired; execute the spell
    private void OnSpellChargeTimerTimeout() => HandleSpellCast(true);

    // Cast timer expired; complete the spell cast
    private void OnSpellCastTimerTimeout() => HandlePostCast();

    private void OnPlayerLevelChanged(int level, bool isLevelUp)
    {
        if (isLevelUp)
        {
            // Uses the level carried by the event; level decreases send no update.
            Events.InvokePlayerUnallocatedSpellPointsChanged(SpellData.ComputeUnallocatedSpellPoints(level, SpellLevels));
            Events.InvokePlayerUnlockableSpellsChanged(UnlockableSpells);
        }
    }

    /// <summary>
    /// With no player, level 0 is used for the point calculation.
    /// </summary>
    private int UnallocatedSpellPoints => SpellData.ComputeUnallocatedSpellPoints(_player?.StatHandler.Level ?? 0, SpellLevels);
    /// <summary>
    /// With no player, level 0 and the Mage class are assumed when listing unlockable spells.
    /// </summary>
    private HashSet<SpellIdentifier> UnlockableSpells => SpellData.GetUnlockableSpells(SpellLevels.Keys.ToHashSet(), _player?.CharacterClass ?? CharacterClass.Mage, _player?.StatHandler.Level ?? 0);
}
