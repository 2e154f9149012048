using Godot;

/// <summary>
/// A draggable panel container that allows the player to add equipment as an enhancement modifier.
/// </summary>
public partial class EquipmentEnhancementPanel : DraggablePanelContainer
{
    [Export] private EnhancementPanelSlot? _enhancementSlot;

    private DragSource _itemSource;
    /// <summary>
    /// May be null; passed to the applied event as is.
    /// </summary>
    private int? _slotIndex;
    private string? _uniqueIdentifier;

    public ItemIdentifier ItemIdentifier { get; private set; } = ItemIdentifier.None;


    /// <summary>
    /// Configure the enhancement panel for the player-provided equipment.
    /// </summary>
    public void Configure(ItemIdentifier itemIdentifier, int? inventorySlotIndex)
    {
        ItemIdentifier = itemIdentifier;
        _slotIndex = inventorySlotIndex;
        // A new enhancement starts without the equipment of the last one.
        _uniqueIdentifier = null;
        _enhancementSlot?.Clear();
    }

    /// <summary>
    /// Set equipment data for the enhancement.
    /// </summary>
    public void SetEnhancementEquipmentData(string uniqueIdentifier, DragSource itemSource)
    {
        _uniqueIdentifier = uniqueIdentifier;
        _itemSource = itemSource;
    }

    private void OnCancelButtonPressed()
    {
        _enhancementSlot?.Clear();
        Hide();
    }

    private void OnEnhanceButtonPressed()
    {
        // Enhancing does nothing until Configure has set a target and a drop has set the material.
        if (ItemIdentifier == ItemIdentifier.None || _uniqueIdentifier is null)
        {
            return;
        }

        Events.InvokePlayerEquipmentEnhancementApplied(
            ItemIdentifier,
            _slotIndex,
            _uniqueIdentifier,
            _itemSource);
        // The slot is cleared and the panel hidden only after the event is raised, the same as on
        // cancel.
        _enhancementSlot?.Clear();
        Hide();
    }
}
