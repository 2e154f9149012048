/*
 * Shows the display name of a wearable item, and does nothing if the label is unassigned.
 */
using Godot;

public partial class ProfileWearableTooltip : VBoxContainer
{
    [Export] private Label _itemName;

    public void SetLabel(ItemIdentifier itemIdentifier)
    {
        _itemName?.SetText(ItemDisplayHandler.GetItemLabel(itemIdentifier));
    }
}
