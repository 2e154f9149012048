/// <summary>
/// One saved item bar slot: the item, its inventory category, and for a unique item its unique
/// identifier (null for stackable items).
/// </summary>
public class ItemBarSlotData
{
	public ItemIdentifier ItemIdentifier { get; init; }
	public InventoryCategory InventoryCategory { get; init; }
	public string ItemUniqueIdentifier { get; init; }
}
