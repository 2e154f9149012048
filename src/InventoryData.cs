/// <summary>
/// Fixed capacities for each player inventory category and storage, a 999-item stack limit, and a
/// mapping of items to categories; anything not consumable, cosmetic or equipment, recipes
/// included, lands in Miscellaneous.
/// </summary>
public static class InventoryData
{
	public const int PlayerConsumablesInventoryCapacity = 40;
	public const int PlayerCosmeticsInventoryCapacity = 80;
	public const int PlayerEquipmentInventoryCapacity = 40;
	public const int PlayerMiscellaneousInventoryCapacity = 40;

	public const int StorageCapacity = 120;
	public const int SlotCapacity = 999; // an item stack can only have a maximum of 999 items.

	public static InventoryCategory GetInventoryCategoryByItem(Item item)
	{
		return item switch
		{
			ConsumableItem => InventoryCategory.Consumables,
			CosmeticItem => InventoryCategory.Cosmetics,
			EquipmentItem => InventoryCategory.Equipment,
			_ => InventoryCategory.Miscellaneous
		};
	}
}
