/*
 * Shows one storage item's icon and quantity, and sends the item out of storage on a double click
 * or a right-button press. It first checks that the player's inventory has room. Drag and drop
 * swaps items between storage slots or moves items in from the inventory. It does this through
 * Events and the RpcHandler, keyed by Index. SetItem only refreshes the visuals, so the stored
 * data must be changed elsewhere.
 */
using System;
using System.Linq;
using Godot;

/// <summary>
/// Represents a single storage element within a player's storage inventory.
/// This control can show an item, an item's quantity, and an ability for removing a
/// single item from the inventory and placing it into the player's actual inventory.
/// </summary>
public partial class StorageSlot : PanelContainer
{
	// Public
	public int Index;

	// Private
	private static readonly Vector2I _smallSymbolSize = new(32, 32);
	private static readonly Vector2I _defaultSymbolSize = new(64, 64);

	private Item? _item;
	private Player? _player;

	[Export] private Label? _itemQuantity;
	[Export] private TextureRect? _itemSymbol;

	public override void _Ready()
	{
		// HasCapacityForItem reads _player. Until this has run, it reports no room for every
		// handled item type.
		_player = GetNode<Player>(NodePaths.Player);
	}

	public override void _GuiInput(InputEvent inputEvent)
	{
		if (_item is null)
		{
			return;
		}

		if (inputEvent is not InputEventMouseButton inventorySlotEvent)
		{
			return;
		}

		// Any double click passes, whatever the button. Otherwise only a right-button press
		// passes. Releases and other buttons are ignored.
		if (!inventorySlotEvent.IsDoubleClick() && (inventorySlotEvent.ButtonIndex is not MouseButton.Right ||
		                                            !inventorySlotEvent.IsPressed()))
		{
			return;
		}

		// When the inventory is full, the capacity-exceeded event is raised for the item's
		// category and nothing is moved.
		if (!HasCapacityForItem(_item))
		{
			Events.InvokePlayerInventoryCapacityExceeded(InventoryData.GetInventoryCategoryByItem(_item));
			return;
		}

		switch (_item)
		{
			// Stacks of more than one are handed to an event listener instead of being sent
			// directly.
			case ConsumableItem { Quantity: > 1 }:
			case MiscellaneousItem { Quantity: > 1 }:
				Events.InvokePlayerRemoveStorageItemInitiated(Index, _item, null, null);
				return;
		}

		// Only a single item reaches this RPC, which removes one unit from this slot. The event is
		// accepted only on this path.
		Nodes.RpcHandler?.SendPlayerStorageItemRemoved(Index, 1, -1);
		AcceptEvent();
	}

	public override GodotObject? _MakeCustomTooltip(string forText)
	{
		return TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _item);
	}

	/// <summary>
	/// Sets the item of the current inventory slot. Updates all symbols to have a corresponding icon. Does not
	/// update the backing inventory data, only the UI.
	/// </summary>
	/// <param name="item">The item</param>
	public void SetItem(Item? item)
	{
		_item = item;

		if (_item is null)
		{
			_itemSymbol?.Hide();
			_itemQuantity?.Hide();
			SetTooltipText(null);
		}
		else
		{
			SetTooltipText(ItemDisplayHandler.GetItemLabel(_item.Identifier, CosmeticColor.None));
			// Enhancement consumables are drawn at 32x32 and every other item at 64x64.
			_itemSymbol?.SetCustomMinimumSize(_item is ConsumableItem { ConsumableType: ConsumableType.Enhancement }
				? _smallSymbolSize
				: _defaultSymbolSize);
			_itemSymbol?.Show();

			// Only stackable items show a quantity label.
			if (item is IStackable stackable)
			{
				_itemQuantity?.SetText(stackable.Quantity.ToString());
				_itemQuantity?.Show();
			}
			else
			{
				_itemQuantity?.Hide();
			}
			
			// Cosmetics use the icon and tint of their colour variant. The white modulate in the
			// other branch clears any tint left by a previously shown cosmetic.
			if (item is CosmeticItem cosmetic)
			{
				_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(cosmetic.Identifier, cosmetic.CosmeticColor));
				_itemSymbol?.SetSelfModulate(
					ItemDisplayHandler.GetItemDisplayColor((cosmetic.Identifier, cosmetic.CosmeticColor))
				);
			}
			else
			{
				_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(_item.Identifier, CosmeticColor.None));
				_itemSymbol?.SetSelfModulate(Colors.White);
			}
		}
	}

	public override Variant _GetDragData(Vector2 atPosition)
	{
		if (_item is null || _itemSymbol is null)
		{
			// Returning an empty Variant means no drag starts.
			return new Variant();
		}

		// The current icon texture and tint are passed along with the drag-start event.
		Events.InvokeEntityDragInitiated(DragSource.Storage, _itemSymbol.Texture, _itemSymbol.SelfModulate);

		return new ItemDragData(DragSource.Storage, _item, Index);
	}

	public override bool _CanDropData(Vector2 position, Variant data)
	{
		if (data.AsGodotObject() is not ItemDragData itemDragData)
		{
			return false;
		}

		if (itemDragData.DragSource is DragSource.Storage)
		{
			// Storage-to-storage drops are refused only when this slot holds the same identifier
			// as a stack at SlotCapacity. Empty or different targets become swaps.
			return CanDropStorageItem(itemDragData);
		}

		if (itemDragData.DragSource is not DragSource.Inventory)
		{
			return false;
		}

		// Inventory drops need an empty slot, or a stack with the same identifier below
		// SlotCapacity. A matching item that is not stackable is refused.
		return _item is null ||
		       _item.Identifier == itemDragData.Item.Identifier &&
		       _item is IStackable { Quantity: < InventoryData.SlotCapacity };
	}

	private bool CanDropStorageItem(ItemDragData itemDragData)
	{
		return !(
			itemDragData.Item.Identifier == _item?.Identifier &&
			_item is IStackable { Quantity: >= InventoryData.SlotCapacity }
		);
	}

	public override void _DropData(Vector2 position, Variant data)
	{
		// The direct cast relies on _CanDropData having accepted the data. Drops with no source
		// index are ignored.
		var itemDragData = (ItemDragData)data.AsGodotObject();
		
		if (!itemDragData.Index.HasValue)
		{
			return;
		}

		switch (itemDragData.DragSource)
		{
			case DragSource.Storage:
				Nodes.RpcHandler?.SendPlayerStorageItemsSwapped(Index, itemDragData.Index.Value);
				break;
			case DragSource.Inventory:
				// Stacks of more than one raise an event that carries this slot's current
				// quantity, which is null if the slot is empty or not stackable. Single items are
				// added with a count of 1.
				if (itemDragData.Item is IStackable { Quantity: > 1 })
				{
					Events.InvokePlayerAddStorageItemInitiated(
						Index,
						itemDragData.Item,
						itemDragData.Index.Value,
						(_item as IStackable)?.Quantity
					);
				}
				else
				{
					Events.InvokePlayerStorageItemAdded(
						Index,
						InventoryData.GetInventoryCategoryByItem(itemDragData.Item),
						itemDragData.Index.Value,
						1
					);
				}
				break;
		}
	}

	private bool HasCapacityForItem(Item item)
	{
		// Each item type has its own capacity check. Unhandled types count as having room, and a
		// missing player gives false.
		switch (item)
		{
			case ConsumableItem consumableItem:
				return _player?.InventoryHandler.HasCapacityForConsumableItem(
					consumableItem.Identifier,
					consumableItem.Quantity
				) == true;
			case EquipmentItem:
				return _player?.InventoryHandler.HasOpenEquipmentSlot == true;
			case CosmeticItem:
				return _player?.InventoryHandler.HasOpenCosmeticSlot == true;
			case MiscellaneousItem miscellaneousItem:
				return _player?.InventoryHandler.HasCapacityForMiscellaneousItem(
					miscellaneousItem.Identifier,
					miscellaneousItem.Quantity
				) == true;
			default:
				return true;
		}
	}
}
