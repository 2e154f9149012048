/*
 * Keeps a player's currency totals and four fixed-length slot inventories (consumables, cosmetics,
 * equipment, miscellaneous), where a null entry marks an empty slot. Whole lists arrive through
 * the Set* methods; after that, items change in place through slot patches, adds, removals, swaps
 * and sorting. No method here calls Add or Remove on a list, so each list keeps its length until
 * it is replaced. Consumables and miscellaneous items stack up to InventoryData.SlotCapacity per
 * slot, while equipment and cosmetics hold one item per slot, found by UniqueIdentifier. Every
 * change is reported through static Events calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class PlayerInventoryHandler
{
    /// <summary>
    /// Running total that changes only by the deltas passed to SetCurrency; PremiumCurrency works
    /// the same way through SetPremiumCurrency.
    /// </summary>
    public int Currency;
    public int PremiumCurrency;
    /// <summary>
    /// Each slot list's Count is its capacity; a null entry is an empty slot, and the HasOpen*Slot
    /// checks and the FindIndex searches look for exactly that.
    /// </summary>
    private List<ConsumableItem> _consumablesInventory = new();
    private List<CosmeticItem> _cosmeticsInventory = new();
    private List<EquipmentItem> _equipmentInventory = new();
    private List<MiscellaneousItem> _miscellaneousInventory = new();
    /// <summary>
    /// Keeps the passed list object itself, not a copy, so later edits by the caller and by this
    /// handler act on the same list.
    /// </summary>
    public void SetConsumables(List<ConsumableItem> consumables)
    {
        _consumablesInventory = consumables;
        Events.InvokePlayerConsumablesInventoryChanged(_consumablesInventory);
    }
    /// <summary>
    /// Patches single slots. Entries with an index outside the current list are skipped, but the
    /// whole input list is still sent in the final event.
    /// </summary>
    public void SetConsumablesSlots(List<ConsumablesInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            if (slot.SlotIndex < 0 || slot.SlotIndex >= _consumablesInventory.Count) continue;
            // Captured before the overwrite so listeners can also be told about the item type that
            // just left the slot.
            var previousIdentifier = _consumablesInventory[slot.SlotIndex]?.Identifier;
            _consumablesInventory[slot.SlotIndex] = slot.ConsumableItem;
            if (previousIdentifier != null) Events.InvokePlayerConsumableItemQuantityChanged(previousIdentifier.Value);
            // The second event fires only when the identifier differs. Potion replaced by Potion
            // gives one event; Potion replaced by Elixir gives one for each.
            if (slot.ConsumableItem != null && slot.ConsumableItem.Identifier != previousIdentifier) Events.InvokePlayerConsumableItemQuantityChanged(slot.ConsumableItem.Identifier);
        }
        Events.InvokePlayerConsumablesInventorySlotsChanged(slots);
    }
    public void SetEquipment(List<EquipmentItem> equipment)
    {
        _equipmentInventory = equipment;
        Events.InvokePlayerEquipmentInventoryChanged(_equipmentInventory);
    }
    /// <summary>
    /// Unlike the consumable version, this sends no per-item events, only the slot event with the
    /// raw input list; SetCosmeticsSlots does the same.
    /// </summary>
    public void SetEquipmentSlots(List<EquipmentInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            if (slot.SlotIndex < 0 || slot.SlotIndex >= _equipmentInventory.Count) continue;
            _equipmentInventory[slot.SlotIndex] = slot.EquipmentItem;
        }
        Events.InvokePlayerEquipmentInventorySlotsChanged(slots);
    }
    public void SetCosmetics(List<CosmeticItem> cosmetics)
    {
        _cosmeticsInventory = cosmetics;
        Events.InvokePlayerCosmeticsInventoryChanged(_cosmeticsInventory);
    }
    public void SetCosmeticsSlots(List<CosmeticsInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            if (slot.SlotIndex < 0 || slot.SlotIndex >= _cosmeticsInventory.Count) continue;
            _cosmeticsInventory[slot.SlotIndex] = slot.CosmeticItem;
        }
        Events.InvokePlayerCosmeticsInventorySlotsChanged(slots);
    }
    public void SetMiscellaneous(List<MiscellaneousItem> miscellaneous)
    {
        _miscellaneousInventory = miscellaneous;
        Events.InvokePlayerMiscellaneousInventoryChanged(_miscellaneousInventory);
    }
    /// <summary>
    /// Same flow as SetConsumablesSlots: out-of-range entries are skipped, and quantity events go
    /// out for both the old and the new identifier.
    /// </summary>
    public void SetMiscellaneousSlots(List<MiscellaneousInventoryModifiedSlot> slots)
    {
        foreach (var slot in slots)
        {
            if (slot.SlotIndex < 0 || slot.SlotIndex >= _miscellaneousInventory.Count) continue;
            var previousIdentifier = _miscellaneousInventory[slot.SlotIndex]?.Identifier;
            _miscellaneousInventory[slot.SlotIndex] = slot.MiscellaneousItem;
            if (previousIdentifier != null) Events.InvokePlayerMiscellaneousItemQuantityChanged(previousIdentifier.Value);
            if (slot.MiscellaneousItem != null && slot.MiscellaneousItem.Identifier != previousIdentifier) Events.InvokePlayerMiscellaneousItemQuantityChanged(slot.MiscellaneousItem.Identifier);
        }
        Events.InvokePlayerMiscellaneousInventorySlotsChanged(slots);
    }
    /// <summary>
    /// Adds a signed delta rather than setting a value, so a negative amount subtracts. The event
    /// receives the new total and the delta.
    /// </summary>
    public void SetCurrency(int amount)
    {
        // A zero delta returns before the event, so listeners never see a change that did nothing.
        if (amount == 0) return;
        Currency += amount;
        Events.InvokePlayerCurrencyChanged(Currency, amount);
    }
    public void SetPremiumCurrency(int amount)
    {
        if (amount == 0) return;
        PremiumCurrency += amount;
        Events.InvokePlayerPremiumCurrencyChanged(PremiumCurrency, amount);
    }
    /// <summary>
    /// A null index means the first empty slot is used. An explicit index is written as given,
    /// replacing whatever that slot holds.
    /// </summary>
    public void AddEquipmentItem(EquipmentItem equipmentItem, int? inventorySlotIndex)
    {
        // The capacity check runs before the index is looked at. A full inventory therefore raises
        // the capacity event even when a slot was named.
        if (!HasOpenEquipmentSlot)
        {
            Events.InvokePlayerInventoryCapacityExceeded(InventoryCategory.Equipment);
            return;
        }
        // An explicit index outside 0..Count-1 ends the call silently, with no event.
        if (inventorySlotIndex != null && (inventorySlotIndex is not >= 0 || inventorySlotIndex >= _equipmentInventory.Count)) return;
        var slotIndex = inventorySlotIndex != null ? inventorySlotIndex.Value : _equipmentInventory.FindIndex(ei => ei == null);
        // FindIndex returns -1 when no slot is null. The open-slot check above should already
        // prevent that, and this line stops the indexer from throwing if it happens.
        if (slotIndex <= -1) return;
        _equipmentInventory[slotIndex] = equipmentItem;
        // The one-element collection expression reports only the slot that changed.
        Events.InvokePlayerEquipmentInventorySlotsChanged([new EquipmentInventoryModifiedSlot{EquipmentItem = equipmentItem, SlotIndex = slotIndex}]);
    }
    public bool HasOpenEquipmentSlot => _equipmentInventory.Any(ei => ei == null);
    public bool HasOpenCosmeticSlot => _cosmeticsInventory.Any(ci => ci == null);
    /// <summary>
    /// Equipment and cosmetics need one free slot whatever the quantity. Stackable categories count
    /// partial stacks too. Any other category value reaches the final return true.
    /// </summary>
    public bool HasCapacityForItem(ItemIdentifier itemIdentifier, InventoryCategory category, int quantity)
    {
        switch (category)
        {
            case InventoryCategory.Consumables: return HasCapacityForConsumableItem(itemIdentifier, quantity);
            case InventoryCategory.Equipment: return HasOpenEquipmentSlot;
            case InventoryCategory.Cosmetics: return HasOpenCosmeticSlot;
            case InventoryCategory.Miscellaneous: return HasCapacityForMiscellaneousItem(itemIdentifier, quantity);
        }
        return true;
    }
    /// <summary>
    /// Adds up free room slot by slot and returns as soon as it is enough. Example with a capacity
    /// of 10: slots [null, A×7] and a request for 12 of A give 10 after the first slot (not
    /// enough), then 10+3=13, which returns true. Slots holding other identifiers add nothing.
    /// </summary>
    public bool HasCapacityForConsumableItem(ItemIdentifier itemIdentifier, int quantity)
    {
        var availableCapacity = 0;
        foreach (var item in _consumablesInventory)
        {
            if (item == null)
            {
                availableCapacity += InventoryData.SlotCapacity;
            }
            else if (item.Identifier == itemIdentifier)
            {
                var slotCapacity = InventoryData.SlotCapacity - item.Quantity;
                // The positive check keeps a slot that is over capacity from subtracting room that
                // other slots supplied.
                if (slotCapacity > 0) availableCapacity += slotCapacity;
            }
            // The check sits inside the loop, so a list with no slots returns false for any
            // quantity, even zero.
            if (availableCapacity >= quantity) return true;
        }
        return false;
    }
    /// <summary>
    /// Same room calculation as HasCapacityForConsumableItem, applied to the miscellaneous list.
    /// </summary>
    public bool HasCapacityForMiscellaneousItem(ItemIdentifier itemIdentifier, int quantity)
    {
        var availableCapacity = 0;
        foreach (var item in _miscellaneousInventory)
        {
            if (item == null)
            {
                availableCapacity += InventoryData.SlotCapacity;
            }
            else if (item.Identifier == itemIdentifier)
            {
                var slotCapacity = InventoryData.SlotCapacity - item.Quantity;
                if (slotCapacity > 0) availableCapacity += slotCapacity;
            }
            if (availableCapacity >= quantity) return true;
        }
        return false;
    }
    /// <summary>
    /// Same steps as AddEquipmentItem: the open-slot check comes first, then an explicit index or
    /// the first null slot.
    /// </summary>
    public void AddCosmeticItem(CosmeticItem cosmeticItem, int? inventorySlotIndex)
    {
        if (!HasOpenCosmeticSlot)
        {
            Events.InvokePlayerInventoryCapacityExceeded(InventoryCategory.Cosmetics);
            return;
        }
        // An index below zero or past the end ends the call with no event; a null index falls
        // through to the search on the next line.
        if (inventorySlotIndex != null && inventorySlotIndex is < 0 || inventorySlotIndex >= _cosmeticsInventory.Count) return;
        var slotIndex = inventorySlotIndex != null ? inventorySlotIndex.Value : _cosmeticsInventory.FindIndex(ci => ci == null);
        if (slotIndex <= -1) return;
        _cosmeticsInventory[slotIndex] = cosmeticItem;
        Events.InvokePlayerCosmeticsInventorySlotsChanged([new CosmeticsInventoryModifiedSlot { CosmeticItem = cosmeticItem, SlotIndex = slotIndex }]);
    }
    /// <summary>
    /// Returns the slot it cleared, or -1 when nothing matched, so callers can tell where the item
    /// was.
    /// </summary>
    public int RemoveEquipmentItem(string uniqueIdentifier)
    {
        var inventorySlotIndex = _equipmentInventory.FindIndex(item => item?.UniqueIdentifier == uniqueIdentifier);
        if (inventorySlotIndex == -1) return -1;
        var item = _equipmentInventory[inventorySlotIndex];
        // With a null uniqueIdentifier, `item?.UniqueIdentifier == null` matches an empty slot.
        // This check makes that case return -1 instead of reporting a removal.
        if (item == null) return -1;
        _equipmentInventory[inventorySlotIndex] = null;
        Events.InvokePlayerEquipmentInventorySlotsChanged([new EquipmentInventoryModifiedSlot { EquipmentItem = null, SlotIndex = inventorySlotIndex }]);
        return inventorySlotIndex;
    }
    public int RemoveCosmeticItem(string uniqueIdentifier)
    {
        var inventorySlotIndex = _cosmeticsInventory.FindIndex(item => item?.UniqueIdentifier == uniqueIdentifier);
        if (inventorySlotIndex == -1) return -1;
        var item = _cosmeticsInventory[inventorySlotIndex];
        if (item == null) return -1;
        _cosmeticsInventory[inventorySlotIndex] = null;
        Events.InvokePlayerCosmeticsInventorySlotsChanged([new CosmeticsInventoryModifiedSlot { CosmeticItem = null, SlotIndex = inventorySlotIndex }]);
        return inventorySlotIndex;
    }
    /// <summary>
    /// Checks the total across every slot first, so the greedy loop below can always remove the
    /// full amount. It returns false, with no event, when the total is short or the named slot
    /// doesn't fit.
    /// </summary>
    public bool RemoveConsumableItem(ItemIdentifier itemIdentifier, int quantity, int? inventorySlotIndex)
    {
        var totalOwned = _consumablesInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0);
        if (totalOwned < quantity) return false;
        var modifiedSlots = new List<ConsumablesInventoryModifiedSlot>();
        // A null index makes the lifted comparison false, so the else branch takes the amount from
        // stacks in slot order.
        if (inventorySlotIndex > -1 && inventorySlotIndex < _consumablesInventory.Count)
        {
            var item = _consumablesInventory[inventorySlotIndex.Value];
            // With an explicit slot, the whole amount must come from that one stack, even if other
            // slots hold enough together.
            if (item?.Identifier != itemIdentifier || item.Quantity < quantity) return false;
            // Emptying a stack clears the slot to null instead of leaving a zero-quantity item.
            if (item.Quantity == quantity) _consumablesInventory[inventorySlotIndex.Value] = null; else item.Quantity -= quantity;
            modifiedSlots.Add(new ConsumablesInventoryModifiedSlot { ConsumableItem = _consumablesInventory[inventorySlotIndex.Value], SlotIndex = inventorySlotIndex.Value });
        }
        else
        {
            for (var i = 0; i < _consumablesInventory.Count; i++)
            {
                var item = _consumablesInventory[i];
                if (item == null || item.Identifier != itemIdentifier) continue;
                // Takes as much as this stack can give. Example: stacks A×5 and A×3 with 6
                // requested: the first gives 5 and becomes null, leaving 1; the second gives 1 and
                // becomes A×2; then the loop breaks.
                var quantityToRemove = Math.Min(item.Quantity, quantity);
                if (item.Quantity == quantityToRemove) _consumablesInventory[i] = null; else item.Quantity -= quantityToRemove;
                modifiedSlots.Add(new ConsumablesInventoryModifiedSlot { ConsumableItem = _consumablesInventory[i], SlotIndex = i });
                quantity -= quantityToRemove;
                if (quantity == 0) break;
            }
        }
        // The quantity event fires once per call, not once per slot, followed by every slot that
        // was touched.
        Events.InvokePlayerConsumableItemQuantityChanged(itemIdentifier);
        Events.InvokePlayerConsumablesInventorySlotsChanged(modifiedSlots);
        return true;
    }
    /// <summary>
    /// Same removal steps as RemoveConsumableItem, but a failed check just returns, because the
    /// method reports nothing back.
    /// </summary>
    public void RemoveMiscellaneousItem(ItemIdentifier itemIdentifier, int quantity, int? inventorySlotIndex)
    {
        var totalOwned = _miscellaneousInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0);
        if (totalOwned < quantity) return;
        var modifiedSlots = new List<MiscellaneousInventoryModifiedSlot>();
        if (inventorySlotIndex > -1 && inventorySlotIndex < _miscellaneousInventory.Count)
        {
            var item = _miscellaneousInventory[inventorySlotIndex.Value];
            if (item?.Identifier != itemIdentifier || item.Quantity < quantity) return;
            if (item.Quantity == quantity) _miscellaneousInventory[inventorySlotIndex.Value] = null; else item.Quantity -= quantity;
            modifiedSlots.Add(new MiscellaneousInventoryModifiedSlot { MiscellaneousItem = _miscellaneousInventory[inventorySlotIndex.Value], SlotIndex = inventorySlotIndex.Value });
        }
        else
        {
            for (var i = 0; i < _miscellaneousInventory.Count; i++)
            {
                var item = _miscellaneousInventory[i];
                if (item == null || item.Identifier != itemIdentifier) continue;
                var quantityToRemove = Math.Min(item.Quantity, quantity);
                if (item.Quantity == quantityToRemove) _miscellaneousInventory[i] = null; else item.Quantity -= quantityToRemove;
                modifiedSlots.Add(new MiscellaneousInventoryModifiedSlot { MiscellaneousItem = _miscellaneousInventory[i], SlotIndex = i });
                quantity -= quantityToRemove;
                if (quantity == 0) break;
            }
        }
        Events.InvokePlayerMiscellaneousItemQuantityChanged(itemIdentifier);
        Events.InvokePlayerMiscellaneousInventorySlotsChanged(modifiedSlots);
    }
    /// <summary>
    /// The color is compared only for cosmetics, and it defaults to None. The other categories
    /// ignore it. An unknown category returns false.
    /// </summary>
    public bool HasItem(InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, CosmeticColor? cosmeticColor = CosmeticColor.None)
    {
        switch (inventoryCategory)
        {
            case InventoryCategory.Consumables: return _consumablesInventory.Exists(item => item?.Identifier == itemIdentifier);
            case InventoryCategory.Equipment: return _equipmentInventory.Exists(item => item?.Identifier == itemIdentifier);
            case InventoryCategory.Cosmetics: return _cosmeticsInventory.Exists(item => item != null && item.Identifier == itemIdentifier && item.CosmeticColor == cosmeticColor);
            case InventoryCategory.Miscellaneous: return _miscellaneousInventory.Exists(item => item?.Identifier == itemIdentifier);
            default: return false;
        }
    }
    /// <summary>
    /// Adds up across all four lists: stacked categories count item.Quantity, while each equipment
    /// or cosmetic item counts 1. A cosmetic counts only when its color matches as well.
    /// </summary>
    public int GetItemQuantity(ItemIdentifier itemIdentifier, CosmeticColor? cosmeticColor = CosmeticColor.None)
    {
        return _consumablesInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0) +
               _miscellaneousInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0) +
               _equipmentInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? 1 : 0) +
               _cosmeticsInventory.Sum(item => item != null && item.Identifier == itemIdentifier && item.CosmeticColor == cosmeticColor ? 1 : 0);
    }
    public int GetItemQuantity(ItemIdentifier itemIdentifier, InventoryCategory category)
    {
        switch (category)
        {
            case InventoryCategory.Consumables: return _consumablesInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0);
            case InventoryCategory.Equipment: return _equipmentInventory.Sum(item => item?.Identifier == itemIdentifier ? 1 : 0);
            // Unlike the overload above, this cosmetic count ignores color.
            case InventoryCategory.Cosmetics: return _cosmeticsInventory.Sum(item => item?.Identifier == itemIdentifier ? 1 : 0);
            case InventoryCategory.Miscellaneous: return _miscellaneousInventory.Sum(item => item != null && item.Identifier == itemIdentifier ? item.Quantity : 0);
            default: return 0;
        }
    }
    /// <summary>
    /// Only equipment and cosmetics have unique instances. The result is 1 when that exact instance
    /// is present and 0 otherwise; every other category returns 0.
    /// </summary>
    public int GetItemQuantity(ItemIdentifier itemIdentifier, InventoryCategory category, string uniqueIdentifier)
    {
        switch (category)
        {
            case InventoryCategory.Equipment: return _equipmentInventory.Exists(item => item?.Identifier == itemIdentifier && item.UniqueIdentifier == uniqueIdentifier) ? 1 : 0;
            case InventoryCategory.Cosmetics: return _cosmeticsInventory.Exists(item => item?.Identifier == itemIdentifier && item.UniqueIdentifier == uniqueIdentifier) ? 1 : 0;
        }
        return 0;
    }
    /// <summary>
    /// Any category other than Equipment searches the cosmetics list. List.Find returns null when
    /// nothing matches.
    /// </summary>
    public Item GetUniqueItem(InventoryCategory category, string uniqueIdentifier) => category == InventoryCategory.Equipment
        ? _equipmentInventory.Find(item => item?.UniqueIdentifier == uniqueIdentifier)
        : _cosmeticsInventory.Find(item => item?.UniqueIdentifier == uniqueIdentifier);
    /// <summary>
    /// Routes a drag-and-drop between two slots of one category to its private handler. Any other
    /// category value does nothing.
    /// </summary>
    public void SwapItems(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex)
    {
        switch (inventoryCategory)
        {
            case InventoryCategory.Consumables:
                SwapConsumableItems(targetSlotIndex, droppedSlotIndex);
                break;
            case InventoryCategory.Miscellaneous:
                SwapMiscellaneousItems(targetSlotIndex, droppedSlotIndex);
                break;
            case InventoryCategory.Cosmetics:
                SwapCosmeticItems(targetSlotIndex, droppedSlotIndex);
                break;
            case InventoryCategory.Equipment:
                SwapEquipmentItems(targetSlotIndex, droppedSlotIndex);
                break;
        }
    }
    /// <summary>
    /// All four lists go through Utilities.SortNullsToEnd before the events. Each event then sends
    /// a whole list, since any slot may have moved.
    /// </summary>
    public void Sort()
    {
        Utilities.SortNullsToEnd(_consumablesInventory);
        Utilities.SortNullsToEnd(_cosmeticsInventory);
        Utilities.SortNullsToEnd(_equipmentInventory);
        Utilities.SortNullsToEnd(_miscellaneousInventory);
        Events.InvokePlayerConsumablesInventoryChanged(_consumablesInventory);
        Events.InvokePlayerCosmeticsInventoryChanged(_cosmeticsInventory);
        Events.InvokePlayerEquipmentInventoryChanged(_equipmentInventory);
        Events.InvokePlayerMiscellaneousInventoryChanged(_miscellaneousInventory);
    }
    private void SwapConsumableItems(int targetSlotIndex, int droppedSlotIndex)
    {
        // Either index out of range ends the call with no event.
        if (!(targetSlotIndex >= 0 && droppedSlotIndex >= 0 && targetSlotIndex < _consumablesInventory.Count && droppedSlotIndex < _consumablesInventory.Count)) return;
        var targetItem = _consumablesInventory[targetSlotIndex];
        var droppedItem = _consumablesInventory[droppedSlotIndex];
        // A full target stack of the same identifier leaves both slots as they are, with no event.
        // This also keeps the clamp's upper bound below from going negative, because Math.Clamp
        // throws when its max is below its min.
        if (targetItem?.Quantity >= InventoryData.SlotCapacity && targetItem.Identifier == droppedItem?.Identifier) return;
        if (targetItem != null && droppedItem != null && targetItem.Identifier == droppedItem.Identifier)
        {
            // Moves only what fits. Example with a capacity of 10: target A×8 and dropped A×5 give
            // min(5, 10−8)=2, so the target becomes A×10 and the dropped slot A×3.
            var quantityToTransfer = Math.Clamp(droppedItem.Quantity, 0, InventoryData.SlotCapacity - targetItem.Quantity);
            targetItem.Quantity += quantityToTransfer;
            if (droppedItem.Quantity == quantityToTransfer) _consumablesInventory[droppedSlotIndex] = null;
            else droppedItem.Quantity -= quantityToTransfer;
        }
        else (_consumablesInventory[droppedSlotIndex], _consumablesInventory[targetSlotIndex]) = (_consumablesInventory[targetSlotIndex], _consumablesInventory[droppedSlotIndex]);
        // Both slots are reported after the change, whether they merged or swapped; the event is
        // the same in either case.
        Events.InvokePlayerConsumablesInventorySlotsChanged([new ConsumablesInventoryModifiedSlot { ConsumableItem = _consumablesInventory[targetSlotIndex], SlotIndex = targetSlotIndex }, new ConsumablesInventoryModifiedSlot { ConsumableItem = _consumablesInventory[droppedSlotIndex], SlotIndex = droppedSlotIndex }]);
    }
    /// <summary>
    /// Same merge-or-swap steps as SwapConsumableItems, applied to the miscellaneous list.
    /// </summary>
    private void SwapMiscellaneousItems(int targetSlotIndex, int droppedSlotIndex)
    {
        if (!(targetSlotIndex >= 0 && droppedSlotIndex >= 0 && targetSlotIndex < _miscellaneousInventory.Count && droppedSlotIndex < _miscellaneousInventory.Count)) return;
        var targetItem = _miscellaneousInventory[targetSlotIndex];
        var droppedItem = _miscellaneousInventory[droppedSlotIndex];
        if (targetItem?.Quantity >= InventoryData.SlotCapacity && targetItem.Identifier == droppedItem?.Identifier) return;
        if (targetItem != null && droppedItem != null && targetItem.Identifier == droppedItem.Identifier)
        {
            var quantityToTransfer = Math.Clamp(droppedItem.Quantity, 0, InventoryData.SlotCapacity - targetItem.Quantity);
            targetItem.Quantity += quantityToTransfer;
            if (droppedItem.Quantity == quantityToTransfer) _miscellaneousInventory[droppedSlotIndex] = null;
            else droppedItem.Quantity -= quantityToTransfer;
        }
        else (_miscellaneousInventory[droppedSlotIndex], _miscellaneousInventory[targetSlotIndex]) = (_miscellaneousInventory[targetSlotIndex], _miscellaneousInventory[droppedSlotIndex]);
        Events.InvokePlayerMiscellaneousInventorySlotsChanged([new MiscellaneousInventoryModifiedSlot { MiscellaneousItem = _miscellaneousInventory[targetSlotIndex], SlotIndex = targetSlotIndex }, new MiscellaneousInventoryModifiedSlot { MiscellaneousItem = _miscellaneousInventory[droppedSlotIndex], SlotIndex = droppedSlotIndex }]);
    }
    /// <summary>
    /// Equipment never stacks, so the two slots always trade places, and empty slots can be swapped
    /// too.
    /// </summary>
    private void SwapEquipmentItems(int targetSlotIndex, int droppedSlotIndex)
    {
        if (!(targetSlotIndex >= 0 && droppedSlotIndex >= 0 && targetSlotIndex < _equipmentInventory.Count && droppedSlotIndex < _equipmentInventory.Count)) return;
        (_equipmentInventory[targetSlotIndex], _equipmentInventory[droppedSlotIndex]) = (_equipmentInventory[droppedSlotIndex], _equipmentInventory[targetSlotIndex]);
        Events.InvokePlayerEquipmentInventorySlotsChanged([new EquipmentInventoryModifiedSlot { EquipmentItem = _equipmentInventory[targetSlotIndex], SlotIndex = targetSlotIndex }, new EquipmentInventoryModifiedSlot { EquipmentItem = _equipmentInventory[droppedSlotIndex], SlotIndex = droppedSlotIndex }]);
    }
    /// <summary>
    /// Same plain swap as SwapEquipmentItems, applied to cosmetics.
    /// </summary>
    private void SwapCosmeticItems(int targetSlotIndex, int droppedSlotIndex)
    {
        if (!(targetSlotIndex >= 0 && droppedSlotIndex >= 0 && targetSlotIndex < _cosmeticsInventory.Count && droppedSlotIndex < _cosmeticsInventory.Count)) return;
        (_cosmeticsInventory[targetSlotIndex], _cosmeticsInventory[droppedSlotIndex]) = (_cosmeticsInventory[droppedSlotIndex], _cosmeticsInventory[targetSlotIndex]);
        Events.InvokePlayerCosmeticsInventorySlotsChanged([new CosmeticsInventoryModifiedSlot { CosmeticItem = _cosmeticsInventory[targetSlotIndex], SlotIndex = targetSlotIndex }, new CosmeticsInventoryModifiedSlot { CosmeticItem = _cosmeticsInventory[droppedSlotIndex], SlotIndex = droppedSlotIndex }]);
    }
}
