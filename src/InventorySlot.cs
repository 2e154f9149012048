/*
 * Shows one inventory item as an icon, tint and stack count, and turns mouse clicks and
 * drag-and-drop on it into static Events calls or an RPC. _Ready caches the player and user
 * interface nodes and subscribes to crafting events, and _ExitTree undoes those subscriptions.
 * SetItem is called from outside to refresh the display. When a crafting requirement names this
 * slot's exact equipment item, the slot turns transparent and is suspended, ignoring clicks, drags
 * and drops until a recipe is selected or crafting completes.
 */
using Godot;

public partial class InventorySlot : PanelContainer
{
	private Item _item;
	[Export] private Label _itemQuantity;
	[Export] private TextureRect _itemSymbol;
	private Player _player;
	/// <summary>
	/// Set only by OnPlayerCraftingUniqueRequirementFilled and cleared only by Unsuspend; while
	/// true, _GuiInput, _GetDragData and _CanDropData all bail out early.
	/// </summary>
	private bool _suspended;

	private UserInterface _userInterface;

	/// <summary>
	/// This slot's position; it is sent with every event and drag payload so that handlers can tell
	/// which slot acted.
	/// </summary>
	public int Index;
	public InventoryCategory InventoryCategory;

	public override void _Ready()
	{
		_player = GetNode<Player>(NodePaths.Player);
		_userInterface = GetNode<UserInterface>(NodePaths.UserInterface);

		// These handlers keep references to this node, so each subscription here has a matching
		// removal in _ExitTree.
		Events.CraftingRecipeSelected += OnCraftingRecipeSelected;
		Events.PlayerCraftingUniqueRequirementFilled += OnPlayerCraftingUniqueRequirementFilled;
		_userInterface.CraftingCompleted += OnCraftingCompleted;
	}

	public override void _ExitTree()
	{
		// _userInterface is assigned only in _Ready, so null means nothing was subscribed, and the
		// -= on it would otherwise dereference null.
		if (_userInterface == null) return;

		Events.CraftingRecipeSelected -= OnCraftingRecipeSelected;
		Events.PlayerCraftingUniqueRequirementFilled -= OnPlayerCraftingUniqueRequirementFilled;
		_userInterface.CraftingCompleted -= OnCraftingCompleted;
	}

	public void SetItem(Item item)
	{
		// Only a change of identifier reloads the icon; going from 3 to 4 of the same item keeps
		// the texture and only updates the count below. Null to null counts as unchanged.
		bool itemChanged = _item?.Identifier != item?.Identifier;
		_item = item;

		if (itemChanged)
		{
			if (item == null)
				_itemSymbol?.Hide();
			else
			{
				_itemSymbol?.SetTexture(item is CosmeticItem cosmeticItem
					? ItemDisplayHandler.GetItemIcon(cosmeticItem.Identifier, cosmeticItem.CosmeticColor)
					: ItemDisplayHandler.GetItemIcon(item.Identifier, CosmeticColor.None));
				_itemSymbol?.Show();
			}
		}

		// Cases are tried in order, so an item that is both IStackable and CosmeticItem shows its
		// quantity and never gets the colour tint.
		switch (item)
		{
			// Show quantity for stackable items.
			case IStackable stackableItem:
				_itemQuantity?.SetText(stackableItem.Quantity.ToString());
				_itemQuantity?.Show();
				return;

			// Show different modulated symbol for different color cosmetics.
			case CosmeticItem cosmeticItem:
				_itemSymbol?.SetSelfModulate(
					ItemDisplayHandler.GetItemDisplayColor((cosmeticItem.Identifier, cosmeticItem.CosmeticColor))
				);
				_itemQuantity?.Hide();
				return;
			default:
				_itemQuantity?.Hide();
				break;
		}
	}

	public override GodotObject _MakeCustomTooltip(string forText) =>
		TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _item);

	public override void _GuiInput(InputEvent inputEvent)
	{
		// Comparing to true also rejects a missing player, because a null _player yields null
		// here.
		if (_item == null || _suspended || _player?.InputsEnabled != true) return;

		if (inputEvent is not InputEventMouseButton { } eventMouseButton) return;

		// Checked before the right-button branch, so a double-click with any button is handled as
		// a selection.
		if (eventMouseButton.IsDoubleClick())
		{
			Events.InvokeInventoryItemSelected(Index, _item);
			AcceptEvent();
		}
		else if (eventMouseButton.ButtonIndex == MouseButton.Right && eventMouseButton.IsPressed())
		{
			// Indestructible items report a failure instead of starting destruction; both paths
			// accept the event so it stops propagating.
			if (_item.IsIndestructible)
				Events.InvokePlayerActionFailed(PlayerActionFailureReason.ItemNotDestructible);
			else
				Events.InvokeDestroyItemInitiated(Index, _item);

			AcceptEvent();
		}
	}

	public override Variant _GetDragData(Vector2 atPosition)
	{
		// Returning the default Variant tells Godot that no drag begins.
		if (_item == null || _itemSymbol == null || _suspended) return default;

		// Queue a delegated event for item drag being initiated.
		Events.InvokeEntityDragInitiated(DragSource.Inventory, _itemSymbol.Texture, _itemSymbol.SelfModulate);

		return new ItemDragData(DragSource.Inventory, _item, Index);
	}

	public override bool _CanDropData(Vector2 position, Variant data)
	{
		// A suspended slot, or a payload that is not ItemDragData, is refused before any source is
		// examined.
		if (_suspended || data.AsGodotObject() is not ItemDragData itemDragData) return false;

		// Storage drops fill an empty slot of the item's category or top up the same item while its
		// stack is below 999.
		return itemDragData.DragSource switch
		{
			DragSource.Inventory => CanDropInventoryItem(itemDragData),
			DragSource.EquipmentPanel => _item == null && InventoryCategory == InventoryCategory.Equipment,
			DragSource.CosmeticsPanel => _item == null && InventoryCategory == InventoryCategory.Cosmetics,
			DragSource.Storage => _item switch
			{
				null => InventoryData.GetInventoryCategoryByItem(itemDragData.Item) == InventoryCategory,
				not null when _item.Identifier != itemDragData.Item.Identifier => false,
				_ => _item is IStackable { Quantity: < InventoryData.SlotCapacity }
			},
			_ => false
		};
	}

	private bool CanDropInventoryItem(ItemDragData itemDragData)
	{
		// An equipment slot takes any equipment item, or an enhancement consumable when it holds
		// equipment whose Slots pass IsValidEnhancement. In consumable and miscellaneous slots,
		// the same identifier is accepted only while the stack is below SlotCapacity; any other
		// item is accepted if its category matches, and dropping it then swaps the two.
		return InventoryCategory switch
		{
			InventoryCategory.Equipment => InventoryData.GetInventoryCategoryByItem(itemDragData.Item)
				       is InventoryCategory.Equipment ||
			                               itemDragData.Item is ConsumableItem
			                               {
				                               ConsumableType: ConsumableType.Enhancement
			                               } consumableItem && _item is EquipmentItem equipmentItem &&
			                               EquipmentData.IsValidEnhancement(consumableItem.Identifier,
				                               equipmentItem.Slots),
			InventoryCategory.Cosmetics =>
				InventoryData.GetInventoryCategoryByItem(itemDragData.Item) is InventoryCategory.Cosmetics,
			InventoryCategory.Consumables => itemDragData.Item.Identifier == _item?.Identifier
				? _item is IStackable { Quantity: < InventoryData.SlotCapacity }
				: InventoryData.GetInventoryCategoryByItem(itemDragData.Item) is InventoryCategory.Consumables,
			InventoryCategory.Miscellaneous => itemDragData.Item.Identifier == _item?.Identifier
				? _item is IStackable { Quantity: < InventoryData.SlotCapacity }
				: InventoryData.GetInventoryCategoryByItem(itemDragData.Item) is InventoryCategory.Miscellaneous,
			_ => false
		};
	}

	public override void _DropData(Vector2 position, Variant data)
	{
		// The direct cast relies on Godot calling _DropData only after _CanDropData returned true
		// for this data.
		ItemDragData itemDragData = (ItemDragData)data.AsGodotObject();

		switch (itemDragData.DragSource)
		{
			case DragSource.Inventory:
				// A same-category drop with a source index becomes a swap. Anything else is
				// treated as an enhancement applied to this slot's equipment, and an empty slot
				// ignores it.
				if (itemDragData.Index == null ||
				    InventoryData.GetInventoryCategoryByItem(itemDragData.Item) != InventoryCategory)
				{
					if (_item == null) break;

					// Try to apply enh.
					Events.InvokePlayerEquipmentEnhancementApplied(
						((ConsumableItem)itemDragData.Item).Identifier, itemDragData.Index,
						((EquipmentItem)_item).UniqueIdentifier, DragSource.Inventory);

					break;
				}

				Events.InvokePlayerInventoryItemsSwapped(InventoryCategory, Index, itemDragData.Index.Value);
				break;
			case DragSource.EquipmentPanel:
				// Queue a delegated event for an equipment slot being cleared.
				Events.InvokePlayerEquipmentSlotCleared(((EquipmentDragData)itemDragData).SlotType, Index);
				break;
			case DragSource.CosmeticsPanel:
				// Queue a delegated event for an cosmetic slot being cleared.
				Events.InvokePlayerCosmeticSlotCleared(((CosmeticDragData)itemDragData).SlotType, Index);
				break;
			// If the drag originated from storage, transfer a single item to the inventory.
			case DragSource.Storage:
				// A storage drop without a source index does nothing.
				if (itemDragData.Index == null) return;

				switch (itemDragData.Item)
				{
					// Only consumable and miscellaneous stacks above 1 take this path. The
					// target's current quantity is passed along, or null when the slot is empty or
					// not stackable.
					case ConsumableItem { Quantity: > 1 }:
					case MiscellaneousItem { Quantity: > 1 }:
						// Multiple items stacked as a single slot ( e.g. 5x arrows ), open split menu.
						Events.InvokePlayerRemoveStorageItemInitiated(itemDragData.Index.Value, itemDragData.Item, Index,
							(_item as IStackable)?.Quantity);
						return;
				}

				// Remove a single item from storage.
				Nodes.RpcHandler?.SendPlayerStorageItemRemoved(itemDragData.Index.Value, 1, Index);
				break;
		}
	}

	private void OnPlayerCraftingUniqueRequirementFilled(ItemIdentifier itemIdentifier, string uniqueIdentifier)
	{
		// Both identifiers must match, so only this exact equipment instance is suspended, not
		// other copies of the same item.
		if (_item is not EquipmentItem equipmentItem ||
		    equipmentItem.Identifier != itemIdentifier ||
		    equipmentItem.UniqueIdentifier != uniqueIdentifier) return;

		_itemSymbol?.SetSelfModulate(Global.Transparent);
		_suspended = true;
	}

	private void OnCraftingCompleted() => Unsuspend();

	private void OnCraftingRecipeSelected(CraftingRecipeItem craftingRecipe) => Unsuspend();

	private void Unsuspend()
	{
		// The early return keeps an unsuspended slot, such as a tinted cosmetic, from having its
		// modulate reset to white on every crafting event.
		if (!_suspended) return;

		_suspended = false;
		_itemSymbol?.SetSelfModulate(Colors.White);
	}
}
