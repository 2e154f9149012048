/*
 * Holds one player's appearance snapshot: eight cosmetic slots each pairing an item with a colour,
 * equipped item identifiers, body and face features, identity, position and starting animation
 * state. MemoryPack serializes it, and because every field is `required`, any initializer must set
 * all of them.
 */
using MemoryPack;

[MemoryPackable]
public partial struct PlayerDisplayData
{
    /// <summary>
    /// Each cosmetic slot is a tuple of item and colour, so both parts are set and serialized
    /// together.
    /// </summary>
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticHeadwearData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticAccessoryOneData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticAccessoryTwoData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticTopData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticBottomData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticShoesData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticWeaponData;
    public required (ItemIdentifier Identifier, CosmeticColor Color) CosmeticGlovesData;
    public required CosmeticColor NameCosmeticColor;
    public required ItemIdentifier ParticlesItemIdentifier;
    /// <summary>
    /// Equipment slots carry only identifiers, with no colour.
    /// </summary>
    public required ItemIdentifier EquipmentWeaponIdentifier;
    public required ItemIdentifier EquipmentHeadwearIdentifier;
    public required ItemIdentifier EquipmentTopIdentifier;
    public required ItemIdentifier EquipmentBottomIdentifier;
    public required ItemIdentifier EquipmentShoesIdentifier;
    public required ItemIdentifier EquipmentGlovesIdentifier;
    public required SkinTone SkinTone;
    public required FaceStyle FaceStyle;
    public required MouthStyle MouthStyle;
    public required EyeColor EyeColor;
    public required HairStyle HairStyle;
    public required HairColor HairColor;
    /// <summary>
    /// Pairs the active enemy spirit with its stage number.
    /// </summary>
    public required (EnemyIdentifier enemy, int stage) ActiveEnemySpirit;
    public required long PlayerId;
    public required CharacterClass CharacterClass;
    public required string CharacterName;
    /// <summary>
    /// The position is stored as two separate floats rather than one vector value.
    /// </summary>
    public required float GlobalPositionX;
    public required float GlobalPositionY;
    public required PlayerFaceAnimation InitialFaceAnimation;
    public required PlayerBodyAnimation InitialBodyAnimation;
    /// <summary>
    /// Tells whether the initial body animation starts in a playing state.
    /// </summary>
    public required bool InitialBodyAnimationIsPlaying;
}
