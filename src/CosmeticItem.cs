/*
 * A MemoryPack-serialized cosmetic item holding its cosmetic type, a unique identifier string and
 * a colour that defaults to None when omitted, all read-only after construction.
 */
using MemoryPack;

[MemoryPackable(GenerateType.Object)]
public partial class CosmeticItem : Item
{
	public readonly CosmeticType CosmeticType;
	public readonly string UniqueIdentifier;
	public readonly CosmeticColor CosmeticColor;
	
	public CosmeticItem(ItemIdentifier identifier, bool isIndestructible, CosmeticType cosmeticType, string uniqueIdentifier, CosmeticColor cosmeticColor = CosmeticColor.None)
	{
		Identifier = identifier;
		IsIndestructible = isIndestructible;
		CosmeticType = cosmeticType;
		UniqueIdentifier = uniqueIdentifier;
		CosmeticColor = cosmeticColor;
	}
}
