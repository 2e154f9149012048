public static class MerchantInventoryItems
{
    /// <summary>
    /// RequiredCurrency prices the whole bundle: 300 buys 10 potions, 30 each, while the return
    /// scroll costs 150 alone.
    /// </summary>
    public static MerchantInventoryItem SmallLifePotion = new()
    {
        ItemIdentifier = ItemIdentifier.SmallLifePotion,
        BundleSize = 10,
        RequiredCurrency = 300,
    };

    public static MerchantInventoryItem SmallManaPotion = new()
    {
        ItemIdentifier = ItemIdentifier.SmallManaPotion,
        BundleSize = 10,
        RequiredCurrency = 300,
    };

    public static MerchantInventoryItem ReturnItem = new()
    {
        ItemIdentifier = ItemIdentifier.ReturnScroll,
        BundleSize = 1,
        RequiredCurrency = 150,
    };
}
