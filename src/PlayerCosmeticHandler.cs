/*
 * Tracks which cosmetic item occupies each slot for one player and moves items between those slots
 * and the player's inventory. Equipping takes the item out of the inventory first and puts any
 * displaced item back at the freed index, while unequipping returns the item to the inventory.
 * Each successful change raises a matching event.
 */
using System.Collections.Generic;
using System.Linq;

public class PlayerCosmeticHandler
{
    private Player _player;
    private Dictionary<CosmeticSlotType, CosmeticItem> _cosmetics;

    public PlayerCosmeticHandler(Player player)
    {
        _player = player;
        _cosmetics = new Dictionary<CosmeticSlotType, CosmeticItem>();
    }

    public void SetCosmetics(Dictionary<CosmeticSlotType, CosmeticItem> cosmetics)
    {
        // Keeps the caller's dictionary itself, not a copy, so later equips and unequips modify
        // that same dictionary.
        _cosmetics = cosmetics;

        Events.InvokePlayerCosmeticsChanged(_cosmetics);
    }

    public bool HasSlotEquipped(CosmeticSlotType slotType) => _cosmetics.ContainsKey(slotType);
    public bool HasEquipped(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor) => _cosmetics.Any(cosmeticItem => cosmeticItem.Value.Identifier == itemIdentifier && cosmeticItem.Value.CosmeticColor == cosmeticColor);

    public ItemIdentifier? GetEquippedIdentifier(CosmeticSlotType slotType) => _cosmetics.TryGetValue(slotType, out CosmeticItem cosmetic) ? cosmetic.Identifier : null;

    public CosmeticItem GetEquippedItem(CosmeticSlotType slotType) => _cosmetics.GetValueOrDefault(slotType);

    public void EquipItem(CosmeticItem cosmeticItem, CosmeticSlotType? selectedSlotType = null)
    {
        if (!_player.InputsEnabled)
        {
            return;
        }

        CosmeticSlotType[] validSlotTypes = CosmeticData.GetCosmeticSlotType(cosmeticItem.CosmeticType);

        if (validSlotTypes.Length == 0)
        {
            return;
        }

        // Removing first both confirms the player holds the item and yields the index a displaced
        // item will reuse; a negative index means it was not found.
        int itemIndex = _player.InventoryHandler.RemoveCosmeticItem(cosmeticItem.UniqueIdentifier);

        if (itemIndex < 0)
        {
            return;
        }

        // Slot choice falls back in order: the slot passed in, else a valid slot already holding
        // the same cosmetic type (which gets replaced), else a valid slot holding nothing, else
        // the first valid slot.
        CosmeticSlotType slotType = selectedSlotType ?? validSlotTypes.FirstOrDefault(slotType => _cosmetics.TryGetValue(slotType, out CosmeticItem item) && item.CosmeticType == cosmeticItem.CosmeticType);

        if (slotType == CosmeticSlotType.None)
        {
            slotType = validSlotTypes.FirstOrDefault(slotType => _cosmetics.GetValueOrDefault(slotType) == null);
        }

        if (slotType == CosmeticSlotType.None)
        {
            slotType = validSlotTypes[0];
        }

        // Reached only when validSlotTypes[0] is itself None; the item is put back at the
        // inventory index it was taken from.
        if (slotType == CosmeticSlotType.None)
        {
            _player.InventoryHandler.AddCosmeticItem(cosmeticItem, itemIndex);

            return;
        }

        CosmeticItem existingItem = _cosmetics.GetValueOrDefault(slotType);

        // The swapped-out item takes the inventory index the new item vacated.
        if (existingItem != null)
        {
            _player.InventoryHandler.AddCosmeticItem(existingItem, itemIndex);
        }

        _cosmetics[slotType] = cosmeticItem;

        Events.InvokePlayerCosmeticEquipped(slotType, cosmeticItem, itemIndex);
    }

    public void Unequip(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        // Capacity is checked before removing, so a full inventory leaves the item equipped rather
        // than losing it.
        if (!_player.InventoryHandler.HasOpenCosmeticSlot)
        {
            Events.InvokePlayerInventoryCapacityExceeded(InventoryCategory.Cosmetics);

            return;
        }

        // An empty slot makes this a silent no-op with no event.
        if (!_cosmetics.Remove(slotType, out CosmeticItem cosmeticItem))
        {
            return;
        }

        _player.InventoryHandler.AddCosmeticItem(cosmeticItem, inventorySlotIndex);

        Events.InvokePlayerCosmeticUnequipped(slotType, inventorySlotIndex);
    }
}
