/*
 * Immutable, MemoryPack-serializable merchant stock entry holding the item, bundle size, required
 * currency, allowed cosmetic colors and a premium flag.
 */
using MemoryPack;

[MemoryPackable]
public partial struct MerchantInventoryItem
{
	public readonly ItemIdentifier ItemIdentifier;
	public readonly int BundleSize;
	public readonly int RequiredCurrency;
	public readonly CosmeticColor[] CosmeticColors;
	public readonly bool IsPremium;
	
	public MerchantInventoryItem(
		ItemIdentifier itemIdentifier,
		int bundleSize,
		int requiredCurrency,
		CosmeticColor[] cosmeticColors = null,
		bool isPremium = false)
	{
		ItemIdentifier = itemIdentifier;
		BundleSize = bundleSize;
		RequiredCurrency = requiredCurrency;
		// A null colors argument becomes an empty array, so constructed instances never expose
		// null here; default(MerchantInventoryItem) still holds null.
		CosmeticColors = cosmeticColors ?? System.Array.Empty<CosmeticColor>();
		IsPremium = isPremium;
	}
}
