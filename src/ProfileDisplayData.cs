/*
 * Serializable value type holding what is needed to show a character: name, class, level, id,
 * appearance choices, and the equipped and cosmetic items for each slot.
 */
using System.Collections.Generic;
using MemoryPack;
using MemoryPack.Formatters;

[MemoryPackable]
public partial struct ProfileDisplayData
{
    public required string CharacterName;
    public required CharacterClass CharacterClass;
    public required int Level;
    public required long PlayerId;

    public required SkinTone SkinTone;
    public required FaceStyle FaceStyle;
    public required MouthStyle MouthStyle;
    public required EyeColor EyeColor;
    public required HairStyle HairStyle;
    public required HairColor HairColor;

    public required Dictionary<EquipmentSlotType, ItemIdentifier> EquipmentIdentifiers;

    /// <summary>
    /// Each cosmetic slot holds a tuple of the item and its color, so both are found under one key.
    /// </summary>
    public required Dictionary<CosmeticSlotType, (ItemIdentifier Item, CosmeticColor Color)> CosmeticData;

    public required int SpiritRank;
}
