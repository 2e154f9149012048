/// <summary>
/// Holds shared merchant stock entries: bundles of ten small life or mana potions for 300 currency,
/// and one return scroll for 150.
/// </summary>
public static class MerchantInventoryItems
{
    public static MerchantInventoryItem SmallLifePotion = new(ItemIdentifier.SmallLifePotion, bundleSize: 10, requiredCurrency: 300);

    public static MerchantInventoryItem SmallManaPotion = new(ItemIdentifier.SmallManaPotion, bundleSize: 10, requiredCurrency: 300);

    public static MerchantInventoryItem ReturnItem = new(ItemIdentifier.ReturnScroll, bundleSize: 1, requiredCurrency: 150);
}
