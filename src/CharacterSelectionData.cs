/*
 * Holds a character's class, appearance, identity, level, cosmetics and equipment for MemoryPack
 * serialization; every field except the two slot dictionaries must be set when the object is
 * created.
 */
using System.Collections.Generic;
using MemoryPack;

[MemoryPackable]
public partial class CharacterSelectionData
{
    public required CharacterClass Class;

    /// <summary>
    /// Optional and may stay null; each cosmetic slot maps to at most one item together with its
    /// color.
    /// </summary>
    public Dictionary<CosmeticSlotType, (ItemIdentifier Identifier, CosmeticColor Color)>? Cosmetics;
    public Dictionary<EquipmentSlotType, ItemIdentifier>? Equipment;

    public required EyeColor EyeColor;
    public required FaceStyle FaceStyle;
    public required MouthStyle MouthStyle;
    public required HairColor HairColor;
    public required HairStyle HairStyle;
    public required string Id;
    public required int Level;
    public required string Name;
    public required SkinTone SkinTone;
}
