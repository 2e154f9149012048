/*
 * Shows the player's miscellaneous inventory as a grid of slot scenes, driven by two events
 * subscribed in _Ready and removed in _ExitTree. The first full list builds one slot per item;
 * later full lists and per-slot change lists only update existing slots, found by child index.
 */
using Godot;
using System;
using System.Collections.Generic;

public partial class MiscellaneousInventory : VBoxContainer
{
	private bool _initialized = false;
	[Export] private GridContainer _miscellaneousSlotContainer;
	private readonly PackedScene _inventorySlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/inventory/inventory_slot/inventory_slot.tscn");

	public override void _Ready()
	{
		Events.PlayerMiscellaneousInventoryChanged += OnPlayerMiscellaneousInventoryChanged;
		Events.PlayerMiscellaneousInventorySlotsChanged += OnPlayerMiscellaneousInventorySlotsChanged;
	}

	public override void _ExitTree()
	{
		Events.PlayerMiscellaneousInventoryChanged -= OnPlayerMiscellaneousInventoryChanged;
		Events.PlayerMiscellaneousInventorySlotsChanged -= OnPlayerMiscellaneousInventorySlotsChanged;
	}

	private void OnPlayerMiscellaneousInventoryChanged(List<MiscellaneousItem> miscellaneousInventory)
	{
		if (_miscellaneousSlotContainer is null) return;

		// Slots are created only once, so the length of the first list received fixes the slot
		// count.
		if (_initialized is false)
		{
			for (int slotIndex = 0; slotIndex < miscellaneousInventory.Count; slotIndex++)
			{
				var inventorySlot = _inventorySlotScene.Instantiate<InventorySlot>();
				inventorySlot.InventoryCategory = InventoryCategory.Miscellaneous;
				inventorySlot.Index = slotIndex;
				_miscellaneousSlotContainer.AddChild(inventorySlot);
				inventorySlot.SetItem(miscellaneousInventory[slotIndex]);
			}
			_initialized = true;
		}
		else
		{
			for (int slotIndex = 0; slotIndex < miscellaneousInventory.Count; slotIndex++)
			{
				// Child index equals slot index because slots were added in index order; a 5-item
				// list against 4 slots updates indices 0–3 and then returns.
				var childSlot = _miscellaneousSlotContainer.GetChildOrNull<InventorySlot>(slotIndex);
				if (childSlot is null) return;
				childSlot.SetItem(miscellaneousInventory[slotIndex]);
			}
		}
	}

	private void OnPlayerMiscellaneousInventorySlotsChanged(List<MiscellaneousInventoryModifiedSlot> slots)
	{
		foreach (var slot in slots)
		{
			var childSlot = _miscellaneousSlotContainer?.GetChildOrNull<InventorySlot>(slot.SlotIndex);
			// A missing child ends the loop, so later entries in the same list are not applied.
			if (childSlot is null) return;
			childSlot.SetItem(slot.MiscellaneousItem);
		}
	}
}
