using Godot;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Server-side checks for vendor purchases against the static merchant stock table; nothing here
/// changes player currency or inventory.
/// </summary>
public static class MerchantHandler
{
    /// <summary>
    /// Keyed by NPC, then by category; the index inside each list is what ValidatePurchase returns,
    /// so reordering a list changes which index a purchase points at.
    /// </summary>
    public static Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>> MerchantItems = new()
    {
    };

    /// <summary>
    /// Gets the merchant inventory of the given NPC.
    /// </summary>
    /// <param name="npcIdentifier">
    /// The NPC whose merchant inventory will be returned.
    /// </param>
    /// <returns>
    /// The merchant inventory of the given NPC,
    /// or null if the NPC doesn't have a merchant inventory.
    /// </returns>
    public static Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>> GetMerchantInventory(NpcIdentifier npcIdentifier)
    {
        // Returns null, not an empty dictionary, for an NPC with no stock, so callers must
        // null-check.
        return MerchantItems.GetValueOrDefault(npcIdentifier);
    }

    /// <summary>
    /// Checks whether the given purchase can be completed, and why it can't be if it can't be.
    /// </summary>
    /// <param name="player">The player that's will be making the purchase.</param>
    /// <param name="npcIdentifier">The NPC from which the item will be bought from.</param>
    /// <param name="category">The category of the item in the NPC's merchant inventory to check.</param>
    /// <param name="itemIdentifier">The item identifier of the item in the NPC's merchant inventory to check.</param>
    /// <param name="bundleQuantity">The quantity in bundles to check for.</param>
    /// <param name="cosmeticColor">The cosmetic color of the item.</param>
    /// <returns>
    /// A tuple containing the reason the purchase can't be 
    /// completed if applicable and the index where the item specified 
    /// is located within the category requested.
    /// </returns>
    public static (PurchaseFailureReason?, int?) ValidatePurchase(Player player, NpcIdentifier npcIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, int bundleQuantity, CosmeticColor cosmeticColor)
    {
        // Every lookup failure maps to InvalidItem, so a caller cannot tell an unknown NPC from an
        // unknown item or a bad colour.
        NpcTemplate npcTemplate = NpcData.GetNpcTemplate(npcIdentifier);
        if (npcTemplate == null)
            return (PurchaseFailureReason.InvalidItem, null);

        if (!MerchantItems.TryGetValue(npcIdentifier, out var merchantInventory))
            return (PurchaseFailureReason.InvalidItem, null);

        if (!merchantInventory.TryGetValue(category, out var merchantCategoryInventory))
            return (PurchaseFailureReason.InvalidItem, null);

        // Only the first entry with this identifier is found; a second entry for the same item in
        // one category is never reachable.
        int merchantInventoryItemIndex = merchantCategoryInventory.FindIndex(i => i.ItemIdentifier == itemIdentifier);
        if (merchantInventoryItemIndex == -1)
            return (PurchaseFailureReason.InvalidItem, null);

        MerchantInventoryItem inventoryItem = merchantCategoryInventory[merchantInventoryItemIndex];
        // CosmeticColor.None skips the colour check entirely, so it is accepted for any item,
        // coloured or not.
        if (cosmeticColor != CosmeticColor.None && !inventoryItem.CosmeticColors.Contains(cosmeticColor))
            return (PurchaseFailureReason.InvalidItem, null);

        // Price scales with bundles: 3 bundles at 40 each needs 120. Zero or negative
        // bundleQuantity is not rejected here and gives a required amount of 0 or less.
        int requiredCurrency = inventoryItem.RequiredCurrency * bundleQuantity;
        // Premium items are paid only from PremiumCurrency, others only from Currency; the two
        // balances are never combined.
        int playerCurrency = inventoryItem.IsPremium
            ? player.InventoryHandler.PremiumCurrency
            : player.InventoryHandler.Currency;
        if (playerCurrency < requiredCurrency)
            return (inventoryItem.IsPremium ? PurchaseFailureReason.InsufficientPremiumCurrency : PurchaseFailureReason.InsufficientCurrency, null);

        // Currency is checked before the item is built, so a player short of funds gets the
        // currency reason even if the item would also fail to generate.
        Item itemBeingBought = ItemData.GenerateItem(inventoryItem.ItemIdentifier, inventoryItem.BundleSize * bundleQuantity);
        if (itemBeingBought == null)
            return (PurchaseFailureReason.InvalidItem, null);

        // Unit count is bundles times bundle size, e.g. 2 bundles of 5 needs room for 10. The
        // category comes from the generated item, which is why generation runs first.
        if (!player.InventoryHandler.HasCapacityForItem(itemIdentifier, InventoryData.GetInventoryCategoryByItem(itemBeingBought), bundleQuantity * inventoryItem.BundleSize))
            return (PurchaseFailureReason.InsufficientInventoryCapacity, null);

        // A null reason with an index means success; every failure returns a null index.
        return (null, merchantInventoryItemIndex);
    }
}
