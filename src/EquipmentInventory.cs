/*
 * Renders the player's equipment list in a grid of inventory slot nodes and updates it from events
 * raised elsewhere. The handlers are attached in _Ready and detached in _ExitTree, so a node that
 * has left the tree stops receiving updates. The first full-list event creates and indexes the
 * slots. Later full-list events and per-slot change events only reassign items to slots that
 * already exist.
 */
using System.Collections.Generic;
using Godot;

public partial class EquipmentInventory : VBoxContainer
{
    private readonly PackedScene _inventorySlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/inventory/inventory_slot/inventory_slot.tscn");
    [Export]
    private GridContainer _equipmentSlotContainer;
    /// <summary>
    /// After the first build this stays true, so the number of slots never changes for this node's
    /// lifetime.
    /// </summary>
    private bool _initialized;
    
    public override void _Ready()
    {
        Events.PlayerEquipmentInventoryChanged += OnPlayerEquipmentInventoryChanged;
        Events.PlayerEquipmentInventorySlotsChanged += OnPlayerEquipmentInventorySlotsChanged;
    }

    public override void _ExitTree()
    {
        Events.PlayerEquipmentInventoryChanged -= OnPlayerEquipmentInventoryChanged;
        Events.PlayerEquipmentInventorySlotsChanged -= OnPlayerEquipmentInventorySlotsChanged;
    }

    private void OnPlayerEquipmentInventoryChanged(List<EquipmentItem> equipmentInventory)
    {
        if(_equipmentSlotContainer == null)
        {
            return;
        }

        if(!_initialized)
        {
            for (int i = 0; i < equipmentInventory.Count; i++)
            {
                var inventorySlotNode = _inventorySlotScene.Instantiate<InventorySlot>();
                inventorySlotNode.InventoryCategory = InventoryCategory.Equipment;
                // Index and category are set before the slot joins the grid; the child position i
                // and Index agree because slots are appended in list order.
                inventorySlotNode.Index = i;
                _equipmentSlotContainer.AddChild(inventorySlotNode);
                inventorySlotNode.SetItem(equipmentInventory[i]);
            }

            _initialized = true;
        }
        else
        {
            // Child i is matched to list entry i, which assumes the grid holds only these slots in
            // creation order.
            for (int i = 0; i < equipmentInventory.Count; i++)
            {
                var inventorySlot = _equipmentSlotContainer.GetChildOrNull<InventorySlot>(i);
                if(inventorySlot == null)
                {
                    return;
                }

                inventorySlot.SetItem(equipmentInventory[i]);
            }
        }
    }

    private void OnPlayerEquipmentInventorySlotsChanged(List<EquipmentInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            // If SlotIndex is past the built slots, the return below drops this and any later
            // modified slots.
            var inventorySlot = _equipmentSlotContainer?.GetChildOrNull<InventorySlot>(slot.SlotIndex);

            if(inventorySlot == null)
            {
                return;
            }
            
            inventorySlot.SetItem(slot.EquipmentItem);
        }
    }
}
