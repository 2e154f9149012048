/*
 * One equipment slot, bound to a single EquipmentSlotType. It shows the item's icon and supports
 * unequipping by input. It starts drags with EquipmentDragData and accepts drops of matching
 * equipment or valid enhancements from the inventory. Every change goes out as an Events call
 * instead of changing state here.
 */
using Godot;


public partial class EquipmentSlot : PanelContainer
{
	[Export] private EquipmentSlotType _equipmentSlotType;
	[Export] private TextureRect _equipmentSymbol;

	private Player _player;
	
	/// <summary>
	/// This is set only through SetItem; a null value means the slot is empty.
	/// </summary>
	private EquipmentItem _equipmentItem;

	public override void _Ready()
	{
		_player = GetNode<Player>(NodePaths.Player);
	}

	public override void _GuiInput(InputEvent inputEvent)
	{
		// The check fails when the player is missing or inputs are disabled.
		if (_player?.InputsEnabled != true)
			return;

		// The item check applies to the whole pattern: a double click or a right-button event
		// unequips only when an item is present.
		if (inputEvent is InputEventMouseButton { DoubleClick: true} or InputEventMouseButton
			{
				ButtonIndex: MouseButton.Right
			} && _equipmentItem != null)
		{
			Events.InvokePlayerEquipmentSlotCleared(_equipmentSlotType, null);
		}
	}

	public void SetItem(EquipmentItem item)
	{
		_equipmentItem = item;
		
		_equipmentSymbol?.SetTexture(_equipmentItem == null
			? ItemDisplayHandler.GetEmptyEquipmentSlotSymbol(_equipmentSlotType)
			: ItemDisplayHandler.GetItemIcon(_equipmentItem.Identifier, CosmeticColor.None));
	}

	public override GodotObject _MakeCustomTooltip(string forText)
	{
		return TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _equipmentItem);
	}

	public override Variant _GetDragData(Vector2 atPosition)
	{
		// Returning an empty Variant stops the drag from starting.
		if (_equipmentItem == null || _player?.InputsEnabled != true)
			return new Variant();
		
		Texture2D symbol = _equipmentSymbol?.Texture;
		if (symbol != null)
			Events.InvokeEntityDragInitiated(DragSource.EquipmentPanel, symbol);

		return new EquipmentDragData(_equipmentItem, _equipmentSlotType);
	}

	public override bool _CanDropData(Vector2 position, Variant data)
	{
		// This accepts equipment dragged from the inventory when its type maps to this slot.
		if (data.AsGodotObject() is ItemDragData { DragSource: DragSource.Inventory } itemDragData &&
		    itemDragData.Item is EquipmentItem equipmentItem && EquipmentData.GetEquipmentSlotType(equipmentItem.EquipmentType) == _equipmentSlotType)
			return true;
		
		// This accepts an enhancement from the inventory only when an item is equipped and
		// EquipmentData accepts it for that item's Slots.
		return _equipmentItem != null &&
		       data.AsGodotObject() is ItemDragData { DragSource: DragSource.Inventory } itemData &&
		       itemData.Item is ConsumableItem { ConsumableType: ConsumableType.Enhancement } &&
		       EquipmentData.IsValidEnhancement(itemData.Item.Identifier, _equipmentItem.Slots);
	}

	public override void _DropData(Vector2 position, Variant data)
	{
		// Godot only calls this after _CanDropData returns true, so the source and slot type were
		// already checked there.
		if (data.AsGodotObject() is not ItemDragData itemDragData)
			return;
		
		switch (itemDragData.Item)
		{
			case ConsumableItem { ConsumableType: ConsumableType.Enhancement } consumableItem:
			{
				if (_equipmentItem == null)
					break;
				
				// itemDragData.Index is passed so the handler knows which inventory slot the
				// enhancement came from.
				Events.InvokePlayerEquipmentEnhancementApplied(consumableItem.Identifier, itemDragData.Index,
					_equipmentItem.UniqueIdentifier, DragSource.EquipmentPanel);
				break;
			}
			
			case EquipmentItem equipmentItem:
				Events.InvokeEquipmentItemSelected(_equipmentSlotType, equipmentItem);
				break;
		}
	}
}
