/*
 * Static lookups for cosmetics: which equip slots each type may fill, whether a type is furniture,
 * and where furniture may be placed.
 */
using System;
using System.Linq;

public static class CosmeticData
{
	/// <summary>
	/// IsFurnitureType checks membership in this array, so a new furniture type belongs here and in
	/// IsValidPlacementArea.
	/// </summary>
	private static readonly CosmeticType[] _furnitureTypes = { CosmeticType.FurnitureGround, CosmeticType.FurnitureSurface, CosmeticType.FurnitureWall, CosmeticType.FurnitureCeiling };

	public static CosmeticSlotType[] GetCosmeticSlotType(CosmeticType cosmeticType)
	{
		// Accessory types return two slot choices, either accessory slot; furniture and unlisted
		// types return an empty array, meaning no equip slot.
		return cosmeticType switch 
		{
			CosmeticType.Headwear => [CosmeticSlotType.Headwear],
			CosmeticType.EyeAccessory or CosmeticType.EarAccessory or CosmeticType.FaceAccessory => [CosmeticSlotType.AccessoryOne, CosmeticSlotType.AccessoryTwo],
			CosmeticType.Top => [CosmeticSlotType.Top],
			CosmeticType.Bottom => [CosmeticSlotType.Bottom],
			CosmeticType.Gloves => [CosmeticSlotType.Gloves],
			CosmeticType.Shoes => [CosmeticSlotType.Shoes],
			CosmeticType.Weapon => [CosmeticSlotType.Weapon],
			CosmeticType.NameStyle => [CosmeticSlotType.NameStyle],
			CosmeticType.Particles => [CosmeticSlotType.Particles],
			_ => Array.Empty<CosmeticSlotType>()
		};
	}

	public static bool IsFurnitureType(CosmeticType cosmeticType) => _furnitureTypes.Contains(cosmeticType);

	public static bool IsValidPlacementArea(CosmeticType cosmeticType, FurnitureAreaType furnitureAreaType)
	{
		// Surface furniture fits ground or surface areas, other furniture only its matching area;
		// non-furniture types always return false.
		return cosmeticType switch
		{
			CosmeticType.FurnitureGround when furnitureAreaType == FurnitureAreaType.Ground => true,
			CosmeticType.FurnitureSurface when furnitureAreaType == FurnitureAreaType.Ground || furnitureAreaType == FurnitureAreaType.Surface => true,
			CosmeticType.FurnitureWall when furnitureAreaType == FurnitureAreaType.Wall => true,
			CosmeticType.FurnitureCeiling when furnitureAreaType == FurnitureAreaType.Ceiling => true,
			_ => false
		};
	}
}
