/*
 * Mirrors the player's consumables list as a grid of inventory slot nodes, driven only by two
 * events subscribed in _Ready and removed in _ExitTree. The first full-inventory event builds one
 * slot per entry, and later ones refresh the existing slots in order. Per-slot change events
 * update single slots by index. Both handlers treat a slot index with no matching child as the end
 * of their work.
 */
using System.Collections.Generic;
using Godot;

public partial class ConsumablesInventory : VBoxContainer
{
    private readonly PackedScene _inventorySlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/inventory/inventory_slot/inventory_slot.tscn");
    [Export]
    private GridContainer _consumablesSlotContainer;
    /// <summary>
    /// Set by the first full-inventory event and never cleared, so the slot count is fixed by the
    /// first list received.
    /// </summary>
    private bool _initialized;
    
    public override void _Ready()
    {
        Events.PlayerConsumablesInventoryChanged += OnPlayerConsumablesInventoryChanged;
        Events.PlayerConsumablesInventorySlotsChanged += OnPlayerConsumablesInventorySlotsChanged;
    }

    public override void _ExitTree()
    {
        Events.PlayerConsumablesInventoryChanged -= OnPlayerConsumablesInventoryChanged;
        Events.PlayerConsumablesInventorySlotsChanged -= OnPlayerConsumablesInventorySlotsChanged;
    }

    private void OnPlayerConsumablesInventoryChanged(List<ConsumableItem> consumablesInventory)
    {
        if(_consumablesSlotContainer == null)
        {
            return;
        }

        // Example: a first list of 4 items creates slots 0 to 3. A later list of 6 refreshes those
        // four and returns at i = 4, so items 4 and 5 get no slot.
        if(!_initialized)
        {
            for (int i = 0; i < consumablesInventory.Count; i++)
            {
                var inventorySlotNode = _inventorySlotScene.Instantiate<InventorySlot>();
                inventorySlotNode.InventoryCategory = InventoryCategory.Consumables;
                inventorySlotNode.Index = i;
                _consumablesSlotContainer.AddChild(inventorySlotNode);
                inventorySlotNode.SetItem(consumablesInventory[i]);
            }
            
            _initialized = true;
        }
        else
        {
            for (int i = 0; i < consumablesInventory.Count; i++)
            {
                var inventorySlot = _consumablesSlotContainer.GetChildOrNull<InventorySlot>(i);
                if(inventorySlot == null)
                {
                    return;
                }

                inventorySlot.SetItem(consumablesInventory[i]);
            }
        }
    }

    private void OnPlayerConsumablesInventorySlotsChanged(List<ConsumablesInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            // The null-conditional covers an unassigned container. A missing slot ends the loop,
            // so every entry after it in the list is skipped.
            var inventorySlot = _consumablesSlotContainer?.GetChildOrNull<InventorySlot>(slot.SlotIndex);
            if(inventorySlot == null)
            {
                return;
            }

            inventorySlot.SetItem(slot.ConsumableItem);
        }
    }
}
