/*
 * Defines MemoryPack-serializable payloads: appearance choices plus credentials for creating a
 * character, and an account's character list with its slot count.
 */
using System.Collections.Generic;
using MemoryPack;

[MemoryPackable]
public partial struct CharacterCreationData
{
    /// <summary>
    /// The required modifier makes object initializers set every field.
    /// </summary>
    public required string Name;
    public required SkinTone SkinTone;
    public required FaceStyle FaceStyle;
    public required MouthStyle MouthStyle;
    public required EyeColor EyeColor;
    public required HairStyle HairStyle;
    public required HairColor HairColor;
    public required string AccountId;
    public required string Token;
}

[MemoryPackable]
public partial struct AccountData
{
    public required List<CharacterSelectionData> CharacterList;
    public required int CharacterSlotCount;
}
