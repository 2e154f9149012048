using System;
using Godot;

/// <summary>
/// UI element for each slot displaying a spell and its current cooldown.
/// </summary>
public partial class SpellBarSlot : Control
{
    private const float UpdateInterval = 0.1f;

    /// <summary>
    /// This stays null until the first class change event, so icons fetched before then are
    /// requested without a class.
    /// </summary>
    private CharacterClass? _characterClass;

    [Export]
    private TextureRect _availableSlotFrame;

    private double _cooldownDuration;

    [Export]
    private Label _cooldownLabel;

    [Export]
    private ColorRect _cooldownOverlay;

    private double _elapsedTime;

    [Export]
    private int _index;

    [Export]
    private TextureRect _invalidSlotFrame;

    [Export]
    private Label _keyLabel;

    private Player _player;

    [Export]
    private TextureRect _selectedSlotFrame;

    [Export]
    private TextureRect _spellSymbol;

    public SpellIdentifier SpellIdentifier;

    /// <summary>
    /// This is true only while the left button is held and the cursor is inside this control's
    /// global rect.
    /// </summary>
    public bool IsPressed =>
        Input.IsMouseButtonPressed(MouseButton.Left) && GetGlobalRect().HasPoint(GetGlobalMousePosition());

    /// <summary>
    /// Handles mouse input for casting and clearing spells.
    /// </summary>
    /// <param name="inputEvent">InputEvent received.</param>
    public override void _GuiInput(InputEvent inputEvent)
    {
        if (inputEvent is not InputEventMouseButton mouseButtonEvent)
            return;

        switch (mouseButtonEvent.ButtonIndex)
        {
            case MouseButton.Left when mouseButtonEvent.IsPressed():
                Activate();
                break;

            case MouseButton.Left when mouseButtonEvent.IsReleased():
                Release();
                break;

            case MouseButton.Right:
                SetSpell(SpellIdentifier.None, true);
                break;
        }

        // Every mouse button event is consumed here, including buttons with no case above, so none
        // of them propagate further.
        AcceptEvent();
    }

    /// <summary>
    /// Ensures that all conditions are met before allowing dragging spells between slots.
    /// </summary>
    /// <param name="atPosition">Position being dragged from.</param>
    /// <returns>Data to be available at <see cref="_CanDropData" /> and <see cref="_DropData" />.</returns>
    public override Variant _GetDragData(Vector2 atPosition)
    {
        // Returning a default Variant means no drag starts while the player cannot cast spells.
        if (_player?.CanCastSpells != true)
            return default;

        // The drag data is still returned when there is no symbol node. Only the drag-initiated
        // event is skipped.
        if (_spellSymbol is not null)
            Events.InvokeEntityDragInitiated(DragSource.SpellBar, _spellSymbol.Texture);

        return new SpellDragData(DragSource.SpellBar, SpellIdentifier, _index);
    }

    /// <summary>
    /// Ensures that the data being dragged is of the type allowed by this control.
    /// </summary>
    /// <param name="atPosition">Position being dragged from.</param>
    /// <param name="data">Data provided by <see cref="_GetDragData" />.</param>
    /// <returns><c>True</c> if the drop is allowed, <c>false</c> otherwise.</returns>
    public override bool _CanDropData(Vector2 atPosition, Variant data)
    {
        return data.AsGodotObject() is SpellDragData;
    }

    /// <summary>
    /// Handles data once a drag-and-drop operation is confirmed.
    /// </summary>
    /// <param name="atPosition">Position being dragged from.</param>
    /// <param name="data">Data provided by <see cref="_GetDragData" />.</param>
    public override void _DropData(Vector2 atPosition, Variant data)
    {
        if (data.AsGodotObject() is not SpellDragData spellData)
            return;

        SetSpell(spellData.SpellIdentifier, true);

        // A drag from another bar slot moves the spell, so that source slot is cleared. A drop
        // onto the same index is not cleared, because that would erase the spell just placed. Drag
        // data without an index never clears anything.
        if (spellData.Index.HasValue && spellData.Index != _index)
            Events.InvokeSpellBarSlotCleared(spellData.Index.Value);
    }

    /// <summary>
    /// Initializes slot visuals and subscribes to necessary events.
    /// </summary>
    public override void _Ready()
    {
        _cooldownOverlay?.Hide();

        // These handlers must match the unsubscriptions in _ExitTree one for one. Otherwise the
        // static events keep calling this slot after it leaves the tree.
        Events.EntityDragCompleted += OnEntityDragCompleted;
        Events.EntityDragInitiated += OnEntityDragInitiated;
        Events.PlayerClassChanged += OnPlayerClassChanged;
        Events.PlayerSpellCooldownSet += OnPlayerSpellCooldownSet;

        // Members use null-conditional access on _player because it is only assigned here.
        _player = GetNode<Player>(NodePaths.Player);
    }

    /// <summary>
    /// Unsubscribes from events to prevent memory leaks.
    /// </summary>
    public override void _ExitTree()
    {
        Events.EntityDragCompleted -= OnEntityDragCompleted;
        Events.EntityDragInitiated -= OnEntityDragInitiated;
        Events.PlayerClassChanged -= OnPlayerClassChanged;
        Events.PlayerSpellCooldownSet -= OnPlayerSpellCooldownSet;
    }

    /// <summary>
    /// Tick down the cooldown for this slot.
    /// </summary>
    /// <param name="delta">Time elapsed since the previous frame.</param>
    public override void _Process(double delta)
    {
        // Time is accumulated so the countdown only updates every UpdateInterval seconds. At 60
        // fps about six frames of roughly 0.0167 s add up to 0.1 before one update runs.
        _elapsedTime += (float)delta;
        if (_elapsedTime < UpdateInterval)
            return;

        // The whole accumulated time is subtracted, not UpdateInterval, so overshoot is kept. If
        // 0.116 s has built up, all 0.116 comes off the cooldown.
        _cooldownDuration -= _elapsedTime;

        if (_cooldownDuration <= 0)
        {
            _cooldownLabel?.Hide();
            _cooldownOverlay?.Hide();
            SetProcess(false);
        }

        RefreshCooldownDisplay();
        _elapsedTime = 0;
    }

    /// <summary>
    /// Sets the slot's hotkey.
    /// </summary>
    /// <param name="key">The key's text.</param>
    public void SetKeyLabel(string key)
    {
        _keyLabel?.SetText(key);
    }

    /// <summary>
    /// Populate the slot with a spell.
    /// </summary>
    /// <param name="spellIdentifier">The spell to display.</param>
    /// <param name="save">Whether to save the spell or not.</param>
    public void SetSpell(SpellIdentifier spellIdentifier, bool save = true)
    {
        // Setting the spell a slot already holds does nothing, and no SpellBarSlotUpdated event is
        // raised. Clearing an empty slot is also a no-op.
        if (spellIdentifier == SpellIdentifier)
            return;

        SpellIdentifier = spellIdentifier;

        if (SpellIdentifier == SpellIdentifier.None)
        {
            _spellSymbol?.Hide();
            _cooldownLabel?.Hide();
            _cooldownOverlay?.Hide();
            SetTooltipText(string.Empty);
        }
        else
        {
            RefreshSymbol();
            _spellSymbol?.Show();
            SetTooltipText(SpellDisplayHandler.GetDisplayName(SpellIdentifier));

            if (_player?.SpellHandler is not null)
            {
                switch (_player.SpellHandler.GetSpellCooldown(SpellIdentifier))
                {
                    // A cooldown of exactly zero hides the label and overlay. A negative value
                    // means the spell is disabled.
                    case > 0 and var cooldown:
                        DisplayCooldown(cooldown);
                        break;

                    case < 0:
                        DisplayDisabled();
                        break;

                    default:
                        DisplayCooldown(0);
                        break;
                }
            }
        }

        // This event is raised for both clears and assignments. The save flag is passed through
        // unchanged, and right-click and drop both pass true.
        Events.InvokeSpellBarSlotUpdated(_index, SpellIdentifier, save);
    }

    /// <summary>
    /// Display the selected frame or shows that the current selection is invalid.
    /// </summary>
    public void Activate()
    {
        // On a press, an empty slot or a player who cannot cast shows the invalid frame instead of
        // selecting. Release hides this frame again.
        if (SpellIdentifier == SpellIdentifier.None || _player?.CanCastSpells != true)
        {
            _invalidSlotFrame?.Show();
            return;
        }

        Events.InvokePlayerSpellSelected(SpellIdentifier);
        _selectedSlotFrame?.Show();
    }

    /// <summary>
    /// Release the currently cast spell.
    /// </summary>
    public void Release()
    {
        // No unselect event is raised for an empty slot. Both frames are hidden either way.
        if (SpellIdentifier != SpellIdentifier.None)
            Events.InvokePlayerSpellUnselected(SpellIdentifier);

        _invalidSlotFrame?.Hide();
        _selectedSlotFrame?.Hide();
    }

    /// <summary>
    /// Hides the available frame depending on which control performed a drag operation.
    /// </summary>
    /// <param name="dragSource">Source of the drag operation.</param>
    private void OnEntityDragCompleted(DragSource? dragSource)
    {
        // Only drags coming from the spell bar or the spells page affect the available frame.
        if (dragSource is not (DragSource.SpellBar or DragSource.SpellsPage))
            return;

        _availableSlotFrame?.Hide();
    }

    /// <summary>
    /// Displays the available frame depending on which control is performing a drag operation.
    /// </summary>
    /// <param name="dragSource">Source of the drag operation.</param>
    /// <param name="texture">Texture of the entity being moved.</param>
    /// <param name="color">Color of the entity being moved (for applicable spells).</param>
    private void OnEntityDragInitiated(DragSource dragSource, Texture2D texture, Color? color)
    {
        if (dragSource is not (DragSource.SpellBar or DragSource.SpellsPage))
            return;

        _availableSlotFrame?.Show();
    }

    /// <summary>
    /// Updates the spell icon by fetching the icon from SpellDisplayHandler.
    /// </summary>
    private void RefreshSymbol()
    {
        _spellSymbol?.SetTexture(SpellDisplayHandler.GetIcon(SpellIdentifier, _characterClass));
    }

    /// <summary>
    /// Refreshes the icon for the new character class.
    /// </summary>
    /// <param name="characterClass">Character's class.</param>
    private void OnPlayerClassChanged(CharacterClass characterClass)
    {
        // The class is stored so that spells assigned later also get the icon for this class.
        _characterClass = characterClass;
        RefreshSymbol();
    }

    /// <summary>
    /// Sets the visuals when a spell's cooldown is set.
    /// </summary>
    /// <param name="spellIdentifier">The spell that was cast.</param>
    /// <param name="cooldownDuration">The duration of the spell's cooldown (negative for permanent disablement).</param>
    private void OnPlayerSpellCooldownSet(SpellIdentifier spellIdentifier, double cooldownDuration)
    {
        if (spellIdentifier != SpellIdentifier)
            return;

        // A negative duration disables the spell permanently. Zero goes to DisplayCooldown, which
        // hides the label and overlay.
        if (cooldownDuration < 0)
            DisplayDisabled();
        else
            DisplayCooldown(cooldownDuration);
    }

    /// <summary>
    /// Reveals the cooldown overlay.
    /// </summary>
    private void DisplayDisabled()
    {
        SetProcess(false);
        _cooldownLabel?.Hide();
        _cooldownOverlay?.Show();
    }

    /// <summary>
    /// Reveals the cooldown overlay, the cooldown label, and initiates updates to the UI.
    /// </summary>
    /// <param name="cooldownDuration">The cooldown duration for this spell.</param>
    private void DisplayCooldown(double cooldownDuration)
    {
        _cooldownDuration = cooldownDuration;

        // Both the label and the overlay are shown only for a positive duration.
        _cooldownLabel?.SetVisible(cooldownDuration > 0);
        _cooldownOverlay?.SetVisible(cooldownDuration > 0);

        RefreshCooldownDisplay();
        SetProcess(cooldownDuration > 0);
    }

    /// <summary>
    /// Refreshes the cooldown overlay and label.
    /// </summary>
    private void RefreshCooldownDisplay()
    {
        // Rounding up means the label never shows 0 while time remains. For example, 2.3 s shows
        // "3" and 0.4 s shows "1".
        _cooldownLabel?.SetText(Math.Ceiling(_cooldownDuration) // keep the display rounded up for user presentation
            .ToString(System.Globalization.CultureInfo.CurrentCulture));
    }
}
