/*
 * Confirmation panel for destroying an inventory item. Configure fills in the label, the quantity
 * spinner and the expected currency range, then shows the panel. Changing the quantity
 * recalculates the range. Confirming raises a destroy event chosen by the item's type, then hides
 * the panel. Confirm does nothing until Configure has set a slot index.
 */
using Godot;

public partial class DestroyItemPanel : DraggablePanelContainer
{
	private static SoundEffectPlayer _soundEffectPlayer;
	
	[Export] private VBoxContainer _currencyContainer;
	[Export] private Label _currencyRange;
	[Export] private Label _destroyLabel;
	[Export] private HBoxContainer _quantityContainer;
	[Export] private SpinBox _quantityInput;

	private Item _item;
	private int? _itemSlotIndex;
	private int _quantity;

    public override void _Ready()
    {
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }
	
	public void Configure(int itemSlotIndex, Item item)
	{
		_itemSlotIndex = itemSlotIndex;
		_item = item;

		_destroyLabel?.SetText("Destroy " + ItemDisplayHandler.GetItemLabel(item.Identifier, CosmeticColor.None) + "?");
		
		// Only stackable items get a quantity spinner, which starts at the whole stack and is
		// capped there.
		if (_item is IStackable stackableItem)
		{
			_quantityInput?.SetMax(stackableItem.Quantity);
			_quantityInput?.SetValue(stackableItem.Quantity);
			_quantity = stackableItem.Quantity;
			_quantityContainer?.Show();
		}
		else
		{
			_quantityContainer?.Hide();
		}
		
		(int min, int max)? currencyRange = ItemData.GetDestroyedItemCurrencyRange(item, _quantity);
		if (currencyRange == null)
		{
			_currencyContainer?.Hide();
		}
		else
		{
            _currencyRange?.SetText($"{currencyRange.Value.min} ~ {currencyRange.Value.max}");
			_currencyContainer?.Show();
		}

		Show();
	}

    private void OnConfirmButtonPressed()
	{
		if (!_itemSlotIndex.HasValue) { return; }

		switch(_item)
		{
			// Equipment and cosmetics are destroyed by UniqueIdentifier with no quantity; only
			// equipment plays the destroy sound.
			case EquipmentItem equipmentItem:
				Events.InvokePlayerUniqueItemDestroyed(InventoryCategory.Equipment, equipmentItem.UniqueIdentifier, _itemSlotIndex.Value);
				_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DestroyItem);
				break;
            case CosmeticItem cosmeticItem:
				Events.InvokePlayerUniqueItemDestroyed(InventoryCategory.Cosmetics, cosmeticItem.UniqueIdentifier, _itemSlotIndex.Value);
				break;
			default:
				// Other items are destroyed by identifier and quantity, and only when the quantity
				// is positive.
				if (_item != null && _quantity > 0)
				{
					Events.InvokePlayerItemDestroyed(_itemSlotIndex.Value, InventoryData.GetInventoryCategoryByItem(_item), _item.Identifier, _quantity);
					_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DestroyItem);
				}
				break;
		}
		
		Hide();
	}

	private void OnQuantityInputValueChanged(double value)
	{
		if (_item == null) { return; }
		
		// The spinner value is truncated to an int before the range is recalculated, the same way
		// Configure does it.
		_quantity = (int)value;

		(int min, int max)? currencyRange = ItemData.GetDestroyedItemCurrencyRange(_item, _quantity);
		if (currencyRange == null)
		{
			_currencyContainer?.Hide();
		}
		else
		{
            _currencyRange?.SetText($"{currencyRange.Value.min} ~ {currencyRange.Value.max}");
			_currencyContainer?.Show();
		}
	}

	private void OnCancelButtonPressed() => Hide();
}
