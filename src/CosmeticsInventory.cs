/*
 * Keeps a grid of inventory slot nodes in step with the player's cosmetics list through two
 * events. The first full-list event creates a slot per cosmetic, tagged with the Cosmetics
 * category and its list index. Each later full-list event and each per-slot event calls SetItem on
 * slots already in the grid. No slots are added or removed after the first build.
 */
using System.Collections.Generic;
using Godot;

public partial class CosmeticsInventory : VBoxContainer
{
    private readonly PackedScene _inventorySlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/inventory/inventory_slot/inventory_slot.tscn");
    [Export]
    private GridContainer _cosmeticsSlotContainer;
    /// <summary>
    /// Guards the one-time slot build; once true, full-list events only refresh existing children.
    /// </summary>
    private bool _initialized;
    
    public override void _Ready()
    {
        Events.PlayerCosmeticsInventoryChanged += OnPlayerCosmeticsInventoryChanged;
        Events.PlayerCosmeticsInventorySlotsChanged += OnPlayerCosmeticsInventorySlotsChanged;
    }

    public override void _ExitTree()
    {
        Events.PlayerCosmeticsInventoryChanged -= OnPlayerCosmeticsInventoryChanged;
        Events.PlayerCosmeticsInventorySlotsChanged -= OnPlayerCosmeticsInventorySlotsChanged;
    }

    private void OnPlayerCosmeticsInventoryChanged(List<CosmeticItem> cosmeticsInventory)
    {
        if(_cosmeticsSlotContainer == null)
        {
            return;
        }
        
        // The grid is built only once. If the first list was empty, no slots exist, so every later
        // full-list refresh stops at i = 0.
        if(!_initialized)
        {
            for (int i = 0; i < cosmeticsInventory.Count; i++)
            {
                var inventorySlotNode = _inventorySlotScene.Instantiate<InventorySlot>();
                inventorySlotNode.InventoryCategory = InventoryCategory.Cosmetics;
                inventorySlotNode.Index = i;
                _cosmeticsSlotContainer.AddChild(inventorySlotNode);
                inventorySlotNode.SetItem(cosmeticsInventory[i]);
            }

            _initialized = true;
        }
        else
        {

            for (int i = 0; i < cosmeticsInventory.Count; i++)
            {
                var inventorySlot = _cosmeticsSlotContainer.GetChildOrNull<InventorySlot>(i);
                // A list longer than the built grid stops here. With 3 slots and 5 items, items 3
                // and 4 are left unshown.
                if(inventorySlot == null)
                {
                    return;
                }

                inventorySlot.SetItem(cosmeticsInventory[i]);
            }
        }
    }

    private void OnPlayerCosmeticsInventorySlotsChanged(List<CosmeticsInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            // Ends the whole batch, not just this entry, when the index has no child.
            var inventorySlot = _cosmeticsSlotContainer?.GetChildOrNull<InventorySlot>(slot.SlotIndex);
            if(inventorySlot == null)
            {
                return;
            }

            inventorySlot.SetItem(slot.CosmeticItem);
        }
    }
}
