/*
 * Tracks the equipment item in each slot for one player and swaps items between slots and the
 * inventory, raising an event for each change. Equipping requires enabled inputs and that ItemData
 * accepts the item at the player's current level; it removes the item from the inventory first,
 * then returns any displaced item to the freed index.
 */
using System.Collections.Generic;

public class PlayerEquipmentHandler
{
	private Player _player;
	private Dictionary<EquipmentSlotType, EquipmentItem> _equipment;

	public PlayerEquipmentHandler(Player player)
	{
		_player = player;

		_equipment = new Dictionary<EquipmentSlotType, EquipmentItem>();
	}

	public void SetEquipment(Dictionary<EquipmentSlotType, EquipmentItem> equipment)
	{
		_equipment = equipment;

		Events.InvokePlayerEquipmentChanged(_equipment);
	}

	public void SetEquipmentSlot(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
		// A null item clears the slot so HasSlotEquipped reports it empty; the event still carries
		// the null.
		if (equipmentItem == null)
		{
			_equipment.Remove(slotType);
		}
		else
		{
			_equipment[slotType] = equipmentItem;
		}

        Events.InvokePlayerEquipmentSlotChanged(slotType, equipmentItem);
    }

	public bool HasSlotEquipped(EquipmentSlotType slotType) => _equipment.ContainsKey(slotType);

	public void EquipItem(EquipmentItem equipmentItem, EquipmentSlotType? selectedSlotType = null)
	{
		if (!_player.InputsEnabled)
		{
			return;
		}

		if (!ItemData.ItemIsEquippable(_player.StatHandler.Level, equipmentItem))
		{
			Events.InvokePlayerActionFailed(PlayerActionFailureReason.ItemNotEquippable);

			return;
		}

		int itemIndex = _player.InventoryHandler.RemoveEquipmentItem(equipmentItem.UniqueIdentifier);

		if (itemIndex < 0)
		{
			return;
		}

		// Without an explicit slot, the equipment type maps to a single slot, so equipping
		// replaces whatever is there.
		EquipmentSlotType slotType = selectedSlotType ?? EquipmentData.GetEquipmentSlotType(equipmentItem.EquipmentType);
		EquipmentItem existingItem = _equipment.GetValueOrDefault(slotType);

		if (existingItem != null)
		{
			_player.InventoryHandler.AddEquipmentItem(existingItem, itemIndex);
		}

		_equipment[slotType] = equipmentItem;

		Events.InvokePlayerEquipmentEquipped(slotType, equipmentItem, itemIndex);
	}

	public void Unequip(EquipmentSlotType slotType, int? inventorySlotIndex)
	{
		// Checked before removal so a full inventory keeps the item equipped instead of losing it.
		if (!_player.InventoryHandler.HasOpenEquipmentSlot)
		{
			Events.InvokePlayerInventoryCapacityExceeded(InventoryCategory.Equipment);

			return;
		}

		if (!_equipment.Remove(slotType, out EquipmentItem equipmentItem))
		{
			return;
		}

		_player.InventoryHandler.AddEquipmentItem(equipmentItem, inventorySlotIndex);

		Events.InvokePlayerEquipmentUnequipped(slotType, inventorySlotIndex);
	}
}
