/*
 * Keeps the equipment slots view in step with the player's equipment through global Events. Full
 * refreshes and single-slot changes are both passed on to EquipmentSlotsContainer.
 */
using System.Collections.Generic;
using Godot;


public partial class EquipmentPanel : Control
{
	/// <summary>
	/// The field is static, so the first panel to become ready resolves it and every later instance
	/// reuses it.
	/// </summary>
	private static SoundEffectPlayer _soundEffectPlayer;
	
	[Export] private EquipmentSlotsContainer _equipmentSlotsContainer;

	public override void _Ready()
	{
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

		// These handlers are removed in _ExitTree so the events stop calling a panel that has left
		// the tree.
		Events.PlayerEquipmentChanged += OnPlayerEquipmentChanged;
		Events.PlayerEquipmentEquipped += OnPlayerEquipmentEquipped;
		Events.PlayerEquipmentSlotChanged += OnPlayerEquipmentSlotChanged;
		Events.PlayerEquipmentUnequipped += OnPlayerEquipmentUnequipped;
	}

	public override void _ExitTree()
	{
		Events.PlayerEquipmentChanged -= OnPlayerEquipmentChanged;
		Events.PlayerEquipmentEquipped -= OnPlayerEquipmentEquipped;
		Events.PlayerEquipmentSlotChanged -= OnPlayerEquipmentSlotChanged;
		Events.PlayerEquipmentUnequipped -= OnPlayerEquipmentUnequipped;
	}

	private void OnPlayerEquipmentChanged(Dictionary<EquipmentSlotType, EquipmentItem> equipment)
	{
		_equipmentSlotsContainer?.ConfigureSlots(equipment);
	}

	private void OnPlayerEquipmentSlotChanged(EquipmentSlotType slotType, EquipmentItem equipmentItem)
	{
		_equipmentSlotsContainer?.ConfigureSlot(slotType, equipmentItem);
	}

	private void OnPlayerEquipmentEquipped(EquipmentSlotType slotType, EquipmentItem item, int inventorySlotIndex)
	{
		// An equip event whose slot type does not match the item's own equipment type is ignored,
		// so an item is never drawn in the wrong slot.
		if (slotType != EquipmentData.GetEquipmentSlotType(item.EquipmentType))
			return;

		_equipmentSlotsContainer?.ConfigureSlot(slotType, item);
	}

	private void OnPlayerEquipmentUnequipped(EquipmentSlotType slotType, int? inventorySlotIndex)
	{
		// Passing null makes the slot show its empty-slot symbol.
		_equipmentSlotsContainer?.ConfigureSlot(slotType, null);
	}

	private void OnExitTabPressed()
	{
		Hide();
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);
	}
}
