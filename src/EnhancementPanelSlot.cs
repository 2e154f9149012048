/*
 * Accepts equipment dragged from the inventory or equipment panel onto an enhancement slot,
 * allowing the drop only when the dragged item has an open enhancement slot that suits the panel's
 * item. On drop, it shows the item's icon and passes the item's unique identifier and drag source
 * to the panel. Clear removes only the icon.
 */
using Godot;

/// <summary>
/// An enhancement panel slot that tells the parent panel which equipment is being used to enhance it.
/// </summary>
public partial class EnhancementPanelSlot : NinePatchRect
{
    [Export] private EquipmentEnhancementPanel? _equipmentEnhancementPanel;
    [Export] private TextureRect? _equipmentSymbol;

    public override bool _CanDropData(Vector2 atPosition, Variant data)
    {
        EquipmentItem equipmentItem;
        if (data.AsGodotObject() is ItemDragData itemData
            && itemData.Item is EquipmentItem equipment
            && (itemData.DragSource == DragSource.Inventory || itemData.DragSource == DragSource.EquipmentPanel))
        {
            equipmentItem = equipment;
        }
        else
        {
            return false;
        }

        var hasOpenSlot = EquipmentData.HasOpenEnhancementSlot(equipmentItem.Slots);
        // The validity check runs only when a slot is open. Without a linked panel, it is checked
        // against ItemIdentifier.None.
        var isValidEnhanceMaterial = hasOpenSlot && EquipmentData.IsValidEnhancement(
            _equipmentEnhancementPanel?.ItemIdentifier ?? ItemIdentifier.None, 
            equipmentItem.Slots);

        return hasOpenSlot && isValidEnhanceMaterial;
    }

    public override void _DropData(Vector2 atPosition, Variant data)
    {
        if (data.AsGodotObject() is not ItemDragData itemData || itemData.Item is not EquipmentItem)
        {
            return;
        }

        var icon = ItemDisplayHandler.GetItemIcon(itemData.Item.Identifier, CosmeticColor.None);
        _equipmentSymbol?.SetTexture(icon);
        // The cast cannot fail, because the guard above already returned for anything that is not
        // an EquipmentItem.
        _equipmentEnhancementPanel?.SetEnhancementEquipmentData((itemData.Item as EquipmentItem)!.UniqueIdentifier, 
            itemData.DragSource);
    }

    public void Clear()
    {
        _equipmentSymbol?.SetTexture(null);
    }
}
