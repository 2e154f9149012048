/*
 * Bundles a character's appearance: skin, hair, face, mouth and eye choices, plus cosmetic and
 * equipment maps. Every field is required, so object initializers must set all eight.
 */
using System.Collections.Generic;


/// <summary>
/// Contains information about a character's sprite.
/// </summary>
public struct SpriteData
{
	public required SkinTone SkinTone;
	public required HairStyle HairStyle;
	public required HairColor HairColor;
	public required FaceStyle FaceStyle;
	public required MouthStyle MouthStyle;
	public required EyeColor EyeColor;
	public required Dictionary<CosmeticSlotType, (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor)> CosmeticData;
	public required Dictionary<EquipmentSlotType, ItemIdentifier> EquipmentIdentifiers;
}
