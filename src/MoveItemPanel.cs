/*
 * Confirmation panel for moving an item between player storage and the inventory in a chosen
 * amount. Configure records the direction, slots and category, sets the spin box limits and shows
 * the panel. The spin box callback keeps _quantity. Confirm then sends an RPC that removes the
 * item from storage, or raises a storage-added event, and hides the panel.
 */
using Godot;
using System;

public partial class MoveItemPanel : PanelContainer
{
    private bool _intoInventory;
    private InventoryCategory? _inventoryCategory;
    private int? _itemSlotIndex;
    [Export] private Label _moveLabel;
    private int _quantity;
    [Export] private SpinBox _quantityInput;
    private int? _storageSlotIndex;

    public void Configure(bool intoInventory, int storageSlotIndex, Item item, int? itemSlotIndex,
        int? existingSlotQuantity)
    {
        _intoInventory = intoInventory;
        _storageSlotIndex = storageSlotIndex;
        _itemSlotIndex = itemSlotIndex;
        _inventoryCategory = InventoryData.GetInventoryCategoryByItem(item);

        _moveLabel?.SetText(
            $"Move {ItemDisplayHandler.GetItemLabel(item.Identifier, CosmeticColor.None)}?");

        if (item is IStackable stackable)
        {
            // With an existing slot, the limit is the room left in it, e.g. a stack of 30 with
            // SlotCapacity 50 and 40 already held allows only 10.
            var maxQuantity = existingSlotQuantity == null
                ? stackable.Quantity
                : Math.Min(stackable.Quantity, InventoryData.SlotCapacity - existingSlotQuantity.Value);
            _quantityInput?.SetMax(maxQuantity);
            // The full stack is requested, and the Range clamps it to the maximum set just above.
            _quantityInput?.SetValue(stackable.Quantity);
        }

        Show();
    }

    private void OnConfirmButtonPressed()
    {
        switch (_intoInventory)
        {
            case true:
                if (_storageSlotIndex == null || _quantity == 0) return;
                Nodes.RpcHandler?.SendPlayerStorageItemRemoved(_storageSlotIndex.Value, _quantity,
                    _itemSlotIndex ?? -1);
                break;
            case false:
                if (_storageSlotIndex == null || _inventoryCategory == null || _itemSlotIndex == null ||
                    _quantity == 0) return;
                Events.InvokePlayerStorageItemAdded(_storageSlotIndex.Value, _inventoryCategory.Value,
                    _itemSlotIndex.Value,
                    _quantity);
                break;
        }

        // Reached only after a send; the early returns leave the panel open.
        Hide();
    }

    /// <summary>
    /// The spin box value is truncated to a whole count.
    /// </summary>
    private void OnQuantityInputValueChanged(double value) => _quantity = (int)value;

    private void OnCancelButtonPressed() => Hide();
}
