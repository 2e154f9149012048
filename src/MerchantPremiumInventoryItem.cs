using MessagePack;

[MessagePackObject]
public struct MerchantPremiumInventoryItem
{
    [Key(0)]
    public ItemIdentifier ItemIdentifier;

    [Key(1)]
    public int RequiredPremiumCurrency;

    // Optional array of the different cosmetic colours a player can choose from when purchasing this item.
    [Key(2)]
    public CosmeticColor[] CosmeticColors;

    public MerchantPremiumInventoryItem(ItemIdentifier itemIdentifier, int requiredPremiumCurrency, CosmeticColor[] cosmeticColors = null)
    {
        ItemIdentifier = itemIdentifier;
        RequiredPremiumCurrency = requiredPremiumCurrency;
        // Null becomes an empty array, so items built here never carry a null colour list.
        CosmeticColors = cosmeticColors ?? [];
    }
}
