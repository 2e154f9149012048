/*
 * A consumable inventory item, serialized with MemoryPack, whose consumable type is fixed at
 * construction while its stack quantity stays settable.
 */
using MemoryPack;

[MemoryPackable(GenerateType.Object)]
public partial class ConsumableItem : Item, IStackable
{
	public readonly ConsumableType ConsumableType;
	public int Quantity { get; set; }
	
	public ConsumableItem(ItemIdentifier identifier, bool isIndestructible, ConsumableType consumableType, int quantity)
	{
		Identifier = identifier;
		IsIndestructible = isIndestructible;
		ConsumableType = consumableType;
		Quantity = quantity;
	}
}
