/*
 * Declares shared enums, small data structs and interfaces for use across the program, plus the
 * client version number. Every enum member has its value written out, so reordering members leaves
 * their integer values unchanged. Several enum pairs share member names, but not always the same
 * values. The interfaces split spell, enemy and equipment traits into small contracts.
 * EnemyAttributes and ISpellAttributes use static abstract members, which each implementing type
 * supplies once per type rather than per instance.
 */
using System.Collections.Generic;
using Godot;

public static class Client
{
    /// <summary>
    /// A const, so the value 15 is copied into each referencing call site at compile time; code
    /// built against another value keeps its own copy until it is rebuilt.
    /// </summary>
    public const int Version = 15;
}

public enum AccountRole
{
    Player = 0,
    Admin = 1,
}

public enum AreaEffectFailureReason
{
    ExistingAreaEffect = 0,
}

public enum AreaEffectIdentifier
{
    None = 0,
    PortableCampFire = 1,
    GasCloud = 2,
    PoisonBomb = 3,
}

public enum CharacterClass
{
    Mage = 0,
    FlameElementalist = 1,
    HydroElementalist = 2,
    SolarSorcerer = 3,
    LunarSorcerer = 4,
    FerroConjurer = 5,
    NaturaConjurer = 6,
}

public enum ChatChannel
{
    World = 0,
    Map = 1,
    Party = 2,
    Admin = 3,
}

/// <summary>
/// The values are not contiguous and none is 0, so they cannot serve as a dense index, and
/// default(CollisionLayer) names no member.
/// </summary>
public enum CollisionLayer
{
    Environment = 1,
    Enemies = 3,
    EnvironmentOneWay = 11,
}

public enum ConsumableType
{
    Unique = 0,
    Potion = 1,
    Enhancement = 2,
    AreaEffect = 3,
}

/// <summary>
/// Unlike HairColor and EyeColor, this starts with None at 0, so Red is 1 here but 0 there; casting
/// HairColor.Red to CosmeticColor gives None, not Red.
/// </summary>
public enum CosmeticColor
{
    None = 0,
    Red = 1,
    Pink = 2,
    Orange = 3,
    Yellow = 4,
    Green = 5,
    Turquoise = 6,
    Blue = 7,
    Purple = 8,
    White = 9,
    Black = 10,
    Beige = 11,
    Brown = 12,
    Silver = 13,
    Gold = 14,
    LightGreen = 15,
    DarkGreen = 16,
    LightBrown = 17,
    DarkBrown = 18,
}

public enum CosmeticSlotType
{
    None = 0,
    Headwear = 1,
    Top = 2,
    Bottom = 3,
    Shoes = 4,
    Weapon = 5,
    Gloves = 6,
    AccessoryOne = 7,
    AccessoryTwo = 8,
    NameStyle = 9,
    Particles = 10,
}

/// <summary>
/// Matches CosmeticSlotType by name and value only up to Gloves = 6. From 7 on they diverge: 7 is
/// AccessoryOne as a slot but EyeAccessory as a type. The three accessory types face two accessory
/// slots, and the furniture types have no slot at all, so a type cannot simply be cast to a slot
/// past Gloves.
/// </summary>
public enum CosmeticType
{
    None = 0,
    Headwear = 1,
    Top = 2,
    Bottom = 3,
    Shoes = 4,
    Weapon = 5,
    Gloves = 6,
    EyeAccessory = 7,
    EarAccessory = 8,
    FaceAccessory = 9,
    FurnitureGround = 10,
    FurnitureSurface = 11,
    FurnitureWall = 12,
    FurnitureCeiling = 13,
    NameStyle = 14,
    Particles = 15,
}

/// <summary>
/// Every field is required, so an object initializer that leaves one out does not compile;
/// default(CraftingRecipeRequirement) still produces zeroed fields.
/// </summary>
public struct CraftingRecipeRequirement
{
    public required ItemIdentifier ItemIdentifier;
    public required int RequiredQuantity;
    public required bool IsUnique;
}

/// <summary>
/// Numbering starts at 1 with no zero member, so an unset Cutscene value (0) matches none of these.
/// </summary>
public enum Cutscene
{
    GameWorldEntry = 1,
    ForestGuideIntroduction = 2,
    CaveDungeonIntroduction = 3,
}

public enum DragSource
{
    CosmeticsPanel = 0,
    EquipmentPanel = 1,
    Inventory = 2,
    ItemBar = 3,
    SpellsPage = 4,
    SpellBar = 5,
    Storage = 6,
}

public enum DungeonCompletionType
{
    RegularParty = 0,
    RegularSolo = 1,
    HardcoreSolo = 2,
}

public enum DungeonIdentifier
{
    None = 0,
    CaveMine = 1,
}

public enum DungeonState
{
    Pending = 0,
    Active = 1,
    Complete = 2,
}

public enum DynamicSceneIdentifier
{
    None = 0,
    House = 1,
    DynamicLight = 2,
    CampFire = 3,
    Mannequin = 4,
    FurnitureDisplay = 5,
    DungeonTrapDoor = 6,
    ReactiveAnimatedSpriteArea = 7,
    WaterDropletSpawner = 8,
    MagicTree = 9,
    ReactiveSpriteArea = 10,
    ManaArtifact = 11,
    BounceFlower = 12,
    HoverFlower = 13,
}

public enum EnemyAnimation
{
    AttackOne = 0,
    AttackTwo = 1,
    AttackThree = 2,
    AttackFour = 3,
    Death = 4,
    Defend = 5,
    Fall = 6,
    Fly = 7,
    Hurt = 8,
    Idle = 9,
    Jump = 10,
    Land = 11,
    Pet = 12,
    Undefend = 13,
    Walk = 14,
}

public enum EnemyAttack
{
    SkunkGasCloud = 0,
    FoxSlash = 1,
    WhiteFoxSlash = 2,
    ScorpionSting = 3,
    SpiderCrystals = 4,
    SpiderWeb = 5,
    SpiderSummon = 6,
    ToadTongue = 7,
}

/// <summary>
/// All members are static abstract, so each value belongs to the implementing type. The values are
/// read through a generic type parameter constrained to this interface, not from an instance.
/// </summary>
public interface EnemyAttributes
{
    static abstract int MaxLife { get; }
    static abstract int MaxCurrency { get; }
    static abstract int MinCurrency { get; }
    static abstract int Experience { get; }
    static abstract int PhysicalAttack { get; }
    static abstract int SpellAttack { get; }
    static abstract int Level { get; }
    static abstract int MovementSpeed { get; }
    static abstract int DamageReduction { get; }
    static abstract EnemyItemDropData[] ItemDrops { get; }
    static abstract int MaxSpiritLevel { get; }
    static abstract List<Dictionary<StatModifier, int>> SpiritBuffEffects { get; }
}

public enum EnemyIdentifier
{
    None = 0,
    BabySnail = 1,
    Snail = 2,
    Toad = 3,
    Skunk = 4,
    Fox = 5,
    WhiteFox = 6,
    BabyDeer = 7,
    Deer = 8,
    Boar = 9,
    Bat = 10,
    Rat = 11,
    Scorpion = 12,
    Olm = 13,
    BabySpider = 14,
    Spider = 15,
    GrandBoar = 16,
    Hare = 17,
    Owl = 18,
    Eagle = 19,
    Wolf = 20,
}

/// <summary>
/// Both fields are required in initializers; this type itself fixes no range for Probability.
/// </summary>
public struct EnemyItemDropData
{
    public required ItemIdentifier ItemIdentifier;
    public required double Probability;
}

public enum EnemyMovementType
{
    Grounded = 0,
    GroundedWithJump = 1,
    JumpOnly = 2,
    Flying = 3,
}

/// <summary>
/// Internal, so visible only inside this assembly, unlike most enums here.
/// </summary>
internal enum EnemySpiritState
{
    Idle = 0,
    Roaming = 1,
    Following = 2,
    Petting = 3,
}

/// <summary>
/// Values rise from F to D, so a numeric comparison ranks D above F (3 &gt; 1) and None below every
/// grade.
/// </summary>
public enum EnhancementGrade
{
    None = 0,
    F = 1,
    E = 2,
    D = 3,
}

/// <summary>
/// Explicit z levels from -5 to 13, with gaps. Used as Godot z indices, a larger value draws over a
/// smaller one, so PlayerName (9) draws above OtherPlayerNames (8), and ExpressionWheel (13) draws
/// over everything here.
/// </summary>
public enum EntityZIndex
{
    WorldBackground = -5,
    Portals = -3,
    Npcs = -2,
    HouseFurniture = -1,
    YSorted = 0,
    ForegroundSpells = 1,
    Icons = 3,
    DamageNumbers = 4,
    ForegroundEffects = 5,
    NpcNames = 6,
    EnemyNameAndLife = 7,
    OtherPlayerNames = 8,
    PlayerName = 9,
    PlayerChatPopup = 10,
    OtherPlayerClickableArea = 11,
    NpcClickableArea = 12,
    ExpressionWheel = 13,
}

public enum EnvironmentCritterIdentifier
{
    Bee = 0,
    BlueDragonfly = 1,
    DarkFrog = 2,
    DarkPigeon = 3,
    DarkRat = 4,
    Grasshopper = 5,
    GreenDragonfly = 6,
    MagicWisp = 7,
    PinkDragonfly = 8,
    Ladybug = 9,
    LightFrog = 10,
    LightPigeon = 11,
    LightRat = 12,
}

public enum EnvironmentTileBrightness
{
    Default = 0,
    Darker = 1,
    Darkest = 2,
}

/// <summary>
/// If both enums share one z scale, Background (-4) falls between EntityZIndex.WorldBackground (-5)
/// and Portals (-3).
/// </summary>
public enum EnvironmentZIndex
{
    Background = -4,
    MidgroundYSorted = 0,
    Foreground = 2,
}

/// <summary>
/// Same names and values as EquipmentType (0 to 7), so casting between the two keeps the meaning;
/// for example, EquipmentType.Ring (5) becomes EquipmentSlotType.Ring.
/// </summary>
public enum EquipmentSlotType
{
    Headwear = 0,
    Amulet = 1,
    Top = 2,
    Bottom = 3,
    Gloves = 4,
    Ring = 5,
    Shoes = 6,
    Weapon = 7,
}

public enum EquipmentType
{
    Headwear = 0,
    Amulet = 1,
    Top = 2,
    Bottom = 3,
    Gloves = 4,
    Ring = 5,
    Shoes = 6,
    Weapon = 7,
}

public enum EventTrigger
{
    DisplayInteractKey = 0,
    DisplayMovementKeys = 1,
    DisplayJumpDownKeys = 2,
}

/// <summary>
/// Same members and values as HairColor, so a value can be cast between the two without changing
/// its name.
/// </summary>
public enum EyeColor
{
    Red = 0,
    Orange = 1,
    Yellow = 2,
    LightGreen = 3,
    DarkGreen = 4,
    LightBlue = 5,
    DarkBlue = 6,
    Purple = 7,
    Pink = 8,
    LightBrown = 9,
    DarkBrown = 10,
    White = 11,
    Gray = 12,
    Black = 13,
}

/// <summary>
/// Starts at One = 0, while HairStyle starts with None = 0 and One = 1, so the same name is one
/// number apart in the two enums.
/// </summary>
public enum FaceStyle
{
    One = 0,
    Two = 1,
    Three = 2,
    Four = 3,
    Five = 4,
    Six = 5,
    Seven = 6,
    Eight = 7,
    Nine = 8,
    Ten = 9,
    Eleven = 10,
    Twelve = 11,
    Thirteen = 12,
    Fourteen = 13,
    Fifteen = 14,
}

public enum FurnitureAreaType
{
    None = 0,
    Ground = 1,
    Surface = 2,
    Wall = 3,
    Ceiling = 4,
}

public enum HairColor
{
    Red = 0,
    Orange = 1,
    Yellow = 2,
    LightGreen = 3,
    DarkGreen = 4,
    LightBlue = 5,
    DarkBlue = 6,
    Purple = 7,
    Pink = 8,
    LightBrown = 9,
    DarkBrown = 10,
    White = 11,
    Gray = 12,
    Black = 13,
}

public enum HairState
{
    Normal = 0,
    Covered = 1,
    Hidden = 2,
}

public enum HairStyle
{
    None = 0,
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7,
    Eight = 8,
    Nine = 9,
    Ten = 10,
    Eleven = 11,
    Twelve = 12,
    Thirteen = 13,
    Fourteen = 14,
    Fifteen = 15,
    Sixteen = 16,
    Seventeen = 17,
    Eighteen = 18,
    Nineteen = 19,
    Twenty = 20,
    TwentyOne = 21,
    TwentyTwo = 22,
    TwentyThree = 23,
    TwentyFour = 24,
    TwentyFive = 25,
    TwentySix = 26,
    TwentySeven = 27,
    TwentyEight = 28,
    TwentyNine = 29,
    Thirty = 30,
    ThirtyOne = 31,
    ThirtyTwo = 32,
}

public enum HouseInviteResponse
{
    Accepted = 0,
    AlreadyExists = 1,
    Declined = 2,
    InvalidInvite = 3,
    NoLongerValid = 4,
    Received = 5,
}

public enum InventoryCategory
{
    Consumables = 0,
    Cosmetics = 1,
    Equipment = 2,
    Miscellaneous = 3,
}

/// <summary>
/// Each spell trait is a separate interface, so a spell type implements only the traits that apply
/// to it, and callers can test for a trait with a type check.
/// </summary>
public interface IChargeableSpell
{
    float ChargingDuration { get; }
}

public interface ICastableSpell
{
    float CastingDuration { get; }
    bool IsReleasable { get; }
}

public interface ICooldownSpell
{
    float BaseCooldown { get; }
}

public interface IDurationalSpell
{
    float Duration { get; }
}

public interface IDelayableSpell
{
    float Delay { get; }
}

public interface ITargetingSpell
{
    int TargetCount { get; }
}

public interface IForceApplyingSpell
{
    float ForceMultiplier { get; }
}

public interface IDamagingSpell
{
    float DamageMultiplier { get; }
    int LineCount { get; }
}

public interface IStatusAfflictingSpell
{
    StatusAfflictionData StatusAfflictionData { get; }
}

/// <summary>
/// Extends IDurationalSpell, so every buff also exposes Duration alongside the stat it modifies and
/// its multiplier.
/// </summary>
public interface IBuff : IDurationalSpell
{
    StatModifier StatModifier { get; }
    float BuffMultiplier { get; }
}

public interface IAdditionalKnockbackSpell
{
    float KnockbackMultiplier { get; }
}

/// <summary>
/// Mixes a static abstract MaxLevel, fixed per spell type, with instance Level and ManaCost, which
/// can differ between instances of the same type.
/// </summary>
public interface ISpellAttributes
{
    static abstract int MaxLevel { get; }
    int Level { get; }
    int ManaCost { get; }
}

public interface ISynchronizable
{
    void Synchronize(long time);
}

public interface IInteractable
{
    void Interact();
}

public interface IResettable
{
    void Reset();
}

public interface IClimbable
{
    float ClimbingSpeedMultiplier { get; set; }
}

public interface IPlayerMonitoring
{
    void OnPlayerLeftMap(long playerId);
}

public interface IEnemyAnimatable
{
    void PlayAnimation(EnemyAnimation animation);
}

public interface ISpellCaster
{
    CharacterClass CharacterClass { get; }
    PlayerOrientation Orientation { get; }
    Vector2 SpellCastGlobalPosition { get; }
}

/// <summary>
/// Internal, with a settable Quantity, so stack counts can be changed through this interface within
/// the assembly.
/// </summary>
internal interface IStackable
{
    int Quantity { get; set; }
}

/// <summary>
/// Most stats come as a Min and Max pair, as do the slot count and the bonus effect value; the
/// bonus stat itself is named by BonusEffect, and SlotAttributes lists the stat modifiers tied to
/// slots.
/// </summary>
public interface IEquipmentAttributes
{
	EquipmentType EquipmentType { get; }
	int RequiredLevel { get; }
	int MinSlotCount { get; }
	int MaxSlotCount { get; }
	List<StatModifier> SlotAttributes { get; }
	int MinAttack { get; }
	int MaxAttack { get; }
	double MinCriticalChance { get; }
	double MaxCriticalChance { get; }
	double MinDamageReductionIgnore { get; }
	double MaxDamageReductionIgnore { get; }
	int MinDefense { get; }
	int MaxDefense { get; }
	int MinDexterity { get; }
	int MaxDexterity { get; }
	int MinLife { get; }
	int MaxLife { get; }
	int MinMana { get; }
	int MaxMana { get; }
	int MinMovementSpeed { get; }
	int MaxMovementSpeed { get; }
	int MinWillpower { get; }
	int MaxWillpower { get; }
	int MinWisdom { get; }
	int MaxWisdom { get; }
	StatModifier BonusEffect { get; }
	double MinBonusEffectValue { get; }
	double MaxBonusEffectValue { get; }
}

internal interface IPopupMessageData
{
    PopupMessageType Type { get; }
}
