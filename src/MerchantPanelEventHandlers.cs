/// <summary>
/// Merchant panel delegates: each category toggle passes whether that category was switched on, and
/// a premium purchase request carries the merchant, category, item and chosen cosmetic color.
/// </summary>
public delegate void GeneralCategoryToggledEventHandler(bool toggledOn);

public delegate void HeadwearCategoryToggledEventHandler(bool toggledOn);

public delegate void BottomsCategoryToggledEventHandler(bool toggledOn);

public delegate void GlovesShoesCategoryToggledEventHandler(bool toggledOn);

public delegate void AccessoriesCategoryToggledEventHandler(bool toggledOn);

public delegate void FurnitureCategoryToggledEventHandler(bool toggledOn);

public delegate void MerchantPremiumPurchaseRequestedEventHandler(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor);
