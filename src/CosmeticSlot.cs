/*
 * Shows one equipped cosmetic in a UI panel. It accepts cosmetic items dragged from the inventory
 * and can itself be dragged. All input is ignored unless the Player node fetched in _Ready has
 * inputs enabled. Clearing, equipping and drag start are only raised as Events calls; the shown
 * item changes only when SetSlotData is called.
 */
using Godot;
using System.Linq;

public partial class CosmeticSlot : PanelContainer
{
    CosmeticItem _cosmeticItem;

    [Export] CosmeticSlotType _cosmeticSlotType;
    [Export] TextureRect _cosmeticSymbol;

    Player _player;


    public override void _Ready()
    {
        _player = GetNode<Player>(NodePaths.Player);
    }

    public override void _GuiInput(InputEvent inputEvent)
    {
        // Comparing the nullable result with true also treats a missing player as inputs disabled.
        if(_player?.InputsEnabled != true) return;

        // A double-click or a right-click on a filled slot raises a clear event for this slot
        // type, with a null item.
        if(inputEvent is InputEventMouseButton mouseButtonEvent 
        && (mouseButtonEvent.IsDoubleClick() || mouseButtonEvent.ButtonIndex == MouseButton.Right)
        && _cosmeticItem is not null)
            Events.InvokePlayerCosmeticSlotCleared(_cosmeticSlotType, null);
    }

    /// <summary>
    /// Returning the default Variant means no drag starts. The drag preview event is raised only
    /// when the symbol has a texture, but the drag data is returned either way.
    /// </summary>
    public override Variant _GetDragData(Vector2 atPosition)
    {
        // Handle empty item or inputs disabled
        if(_cosmeticItem == null || _player?.InputsEnabled != true)
            return default;

        Texture2D dragTexture = _cosmeticSymbol?.GetTexture();

        if(dragTexture != null)
            Events.InvokeEntityDragInitiated(DragSource.CosmeticsPanel, dragTexture, _cosmeticSymbol?.GetSelfModulate());

        return new CosmeticDragData(_cosmeticItem, _cosmeticSlotType);
    }

    public override bool _CanDropData(Vector2 position, Variant data)
    {
        if(data.AsGodotObject() is not ItemDragData itemDragData
            || itemDragData.DragSource != DragSource.Inventory
            || itemDragData.Item is not CosmeticItem cosmeticItem)
            return false;

        // An item's cosmetic type can fit several slot types, and this slot must be one of them.
        CosmeticSlotType[] cosmeticSlotTypes = CosmeticData.GetCosmeticSlotType(cosmeticItem.CosmeticType);

        if(!cosmeticSlotTypes.Contains(_cosmeticSlotType))
            return false;

        // Early exit if there is only one cosmetic slot option for this item
        if(cosmeticSlotTypes.Length < 2)
            return true;

        // For an item that fits slots A and B, a drop on A is refused if B already holds an item
        // of the same cosmetic type. A null player yields null here, so the check passes.
        foreach (CosmeticSlotType cosmeticSlot in cosmeticSlotTypes)
        {
            if(cosmeticSlot == _cosmeticSlotType)
                continue; // Skip this slot
            
            CosmeticItem cosmeticEquippedInOtherSlot = _player?.CosmeticHandler.GetEquippedItem(cosmeticSlot); // equipped item for this slot
            
            if(cosmeticEquippedInOtherSlot != null && cosmeticEquippedInOtherSlot.CosmeticType == cosmeticItem.CosmeticType)
                return false; // Do not allow the same cosmetic type in multiple slots
        }

        return true;
    }   

    public override void _DropData(Vector2 position, Variant data)
    {
        // Only the source and item checks are repeated here, because Godot calls _DropData only
        // after _CanDropData has accepted the drop.
        if(data.AsGodotObject() is not ItemDragData itemDragData
            || itemDragData.DragSource != DragSource.Inventory
            || itemDragData.Item is not CosmeticItem cosmeticItem)
            return;

        Events.InvokeCosmeticItemSelected(_cosmeticSlotType, cosmeticItem);
    }    

    /// <summary>
    /// A null item shows this slot type's empty symbol in white with no tooltip. Otherwise the
    /// icon, tint and label come from the item's identifier and colour.
    /// </summary>
    public void SetSlotData(CosmeticItem item)
    {
        _cosmeticItem = item;

        if(_cosmeticItem is null) 
        {
            _cosmeticItem = null;
            _cosmeticSymbol?.SetTexture(ItemDisplayHandler.GetEmptyCosmeticSlotSymbol(_cosmeticSlotType));
            _cosmeticSymbol?.SetSelfModulate(Colors.White);
            SetTooltipText(string.Empty);
        }
        else
        {
            _cosmeticSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(_cosmeticItem.Identifier, _cosmeticItem.CosmeticColor));
            _cosmeticSymbol?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor((_cosmeticItem.Identifier, _cosmeticItem.CosmeticColor)));
            SetTooltipText(ItemDisplayHandler.GetItemLabel(_cosmeticItem.Identifier, _cosmeticItem.CosmeticColor));
        }
    }
}
