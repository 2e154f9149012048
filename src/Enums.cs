/*
 * Defines the shared small structs and enumerations that the rest of the program uses for maps,
 * NPCs, parties, player state and items. The structs only hold data and have no methods. NpcPrompt
 * nests NpcDialogMessage by holding an array of them. Enums without explicit values number their
 * members from zero in declaration order, so inserting a member shifts every later value. Enums
 * with explicit values keep their numbers wherever a member is written. MapIdentifier gives -2, -1
 * and 0 to Hub, PlayerHouse and None, and gives each of the values 1 to 37 to exactly one of its
 * other members.
 */
using System.Collections.Generic;
using Godot;

/* Configuration settings for the slot cells in the player inventory.
 */
public record struct InventorySlotCellData(Vector2 ItemTexturePosition, Vector2 ItemTextureSize, int ItemQuantityLabelMaxWidth);

/* A single message within an NPC's dialog.
 */
public struct NpcDialogMessage {
    /// <summary>
    /// Both fields are required, so a new-expression or object initializer must set them.
    /// default(NpcDialogMessage) and fresh array elements bypass that rule and hold false and a
    /// null Message.
    /// </summary>
    public required bool IsPlayerMessage;
    public required string Message;
}

/* A prompt within an NPC interaction, made up of a title and its dialog.
 */
public struct NpcPrompt {
    /// <summary>
    /// A default NpcPrompt, or an element of a newly created NpcPrompt array, has a null Title and
    /// a null Dialog despite the required modifier.
    /// </summary>
    public required string Title;
    /// <summary>
    /// The struct holds only a reference to this array. Copying an NpcPrompt leaves both copies
    /// sharing one array, so an element replaced through one copy also shows through the other.
    /// </summary>
    public required NpcDialogMessage[] Dialog;
}

/* Used by the player client to track spell damage ranges when displaying the spell cast info panel.
 */
public struct PlayerSpellDamage {
    /// <summary>
    /// The two bounds are stored separately. A range of 10 to 14 is kept as MinDamage 10 and
    /// MaxDamage 14.
    /// </summary>
    public required int MinDamage;
    public required int MaxDamage;
}

/* Enums
 */
public enum MapIdentifier { None = 0, Hub = -2, PlayerHouse = -1, AnUnfamiliarPlace = 1, ForestBaseCamp = 2, CaveMine1 = 24, CaveMine2 = 25, CaveMine3 = 26, CaveMine4 = 27, EasternEntrance1 = 3, EasternEntrance2 = 4, EasternForest1 = 5, EasternForest2 = 6, EasternForest3 = 7, EasternForest4 = 8, WesternEntrance1 = 10, WesternForest1 = 11, WesternForest2 = 12, WesternForest3 = 13, SnowyCliff1 = 30, SnowyCliff2 = 31, SnowyCliff3 = 32, IcyPath1 = 33, IcyPath2 = 34, IcyPath3 = 35, ToadPond = 15, FoxDen = 16, CaveInterior1 = 18, CaveInterior2 = 19, DeepCaveInterior1 = 20, DeepCaveInterior2 = 21, DeepCaveHideout = 22, MountainBaseCamp = 36, EasternCaveEntrance = 9, ColdCaveInterior = 28, WesternCaveEntrance = 14, CaveMineEntrance = 23, ColdCaveExterior = 29, HiddenSapForest = 37, BoarBeach = 17 }
/// <summary>
/// None is 0 and Party is 1, so default(MapInstanceType) is None.
/// </summary>
public enum MapInstanceType { None, Party }
/// <summary>
/// The numeric value is one less than the name: One is 0 and Seven is 6.
/// </summary>
public enum MouthStyle { One, Two, Three, Four, Five, Six, Seven }
/// <summary>
/// Fifteen members numbered 0 to 14 in declaration order. The numbering does not group by location
/// prefix: CaveHideoutStorageChest is 7, between ForestBaseCampCosmeticsMerchant (6) and
/// ForestBaseCampFurnitureMerchant (8).
/// </summary>
public enum NpcIdentifier { ForestBaseCampGuide, ForestBaseCampMerchant, ForestBaseCampQuestBoard, CaveHideoutGuide, CaveHideoutMerchant, ForestBaseCampStorageChest, ForestBaseCampCosmeticsMerchant, CaveHideoutStorageChest, ForestBaseCampFurnitureMerchant, CaveQuestBoard, MountainQuestBoard, MountainBaseCampGuide, MountainBaseCampMerchant, CaveCosmeticsMerchant, MountainCosmeticsMerchant }
/// <summary>
/// Six kinds, Guide = 0 through FurnitureMerchant = 5. Neither this enum nor NpcIdentifier encodes
/// which identifier has which kind.
/// </summary>
public enum NpcType { Guide, StorageChest, GeneralMerchant, QuestBoard, CosmeticsMerchant, FurnitureMerchant }
/// <summary>
/// The explicit values follow the alphabetical order of the names, AlreadyExists 0 through Received
/// 5, not the written order. default(PartyInviteResponse) is therefore AlreadyExists. Changing a
/// number changes the meaning of any stored or transmitted value.
/// </summary>
public enum PartyInviteResponse { Received = 5, Declined = 2, AlreadyInParty = 1, InvalidInvite = 3, NoLongerValid = 4, AlreadyExists = 0 }
/// <summary>
/// Implicit values run from PartyCreated = 0 to PlayerLeft = 4.
/// </summary>
public enum PartyChangeType { PartyCreated, PlayerConnected, PlayerDisconnected, PlayerJoined, PlayerLeft }
/// <summary>
/// As with MouthStyle, the value is one less than the name: Five is 4.
/// </summary>
public enum Phase { One, Two, Three, Four, Five }
/// <summary>
/// Seventeen members use the explicit values 0 to 16, each exactly once, in an order unrelated to
/// the declaration. default(PlayerFaceAnimation) is Cast (0), not Neutral (14).
/// </summary>
public enum PlayerFaceAnimation { Neutral = 14, NeutralBlink = 15, Cast = 0, Charge = 1, Hurt = 13, Death = 2, Swing = 16, ExpressAngry = 9, ExpressAngryBlink = 10, ExpressBored = 3, ExpressCheerful = 4, ExpressDying = 7, ExpressUnsure = 12, ExpressExcited = 11, ExpressCrying = 5, ExpressCryingBlink = 6, ExpressHurt = 8 }
/// <summary>
/// Implicit values run from Cast = 0 to Dash = 12. Names shared with PlayerFaceAnimation have
/// different numbers here, for example Death is 4 here and 2 there. Converting between the two
/// enums by cast therefore lands on a different member, so matching must go by name.
/// </summary>
public enum PlayerBodyAnimation { Cast, Charge, Climb, Crouch, Death, Hurt, Idle, Jump, Land, Run, Swim, Swing, Dash }
/// <summary>
/// Right is 0, so an unset orientation reads as Right.
/// </summary>
public enum PlayerOrientation { Right, Left }
/// <summary>
/// Portal is 0 and SpawnMarker is 1.
/// </summary>
public enum PortalDestinationType { Portal, SpawnMarker }
public enum PlayerAction { EnterDungeon, Teleport }
/// <summary>
/// Fourteen members use the values 0 to 13, each once, independent of declaration order. The
/// default value is CraftingInsufficientCurrency, not UnexpectedError (13).
/// </summary>
public enum PlayerActionFailureReason { DungeonAlreadyInProgress = 4, ItemNotDestructible = 9, ItemNotEquippable = 10, CraftingInsufficientCurrency = 0, CraftingInsufficientMaterials = 1, CraftingNoRecipeSelected = 2, CraftingUniqueItemMissing = 3, NotInParty = 11, InvalidTeleport = 8, InvalidFurnitureSelection = 7, FurnitureRemovalInvalid = 6, FurnitureNotAvailable = 5, NoWeapon = 12, UnexpectedError = 13 }
/// <summary>
/// Active is 0, so a default PlayerState is Active. Dead is 6.
/// </summary>
public enum PlayerState { Active, Attacking, CastingSpell, ChargingAction, ChargingSpell, Climbing, Dead }
/// <summary>
/// Six stats, Attack = 0 through MovementSpeed = 5.
/// </summary>
public enum PlayerStat { Attack, Defense, Wisdom, Dexterity, Willpower, MovementSpeed }
/// <summary>
/// Implicit values run from Available = 0 to Unavailable = 5. ObjectivesCompletedButNoConfirmations
/// sits at 3, between ObjectivesCompleted and Complete.
/// </summary>
public enum PartyQuestState {
    Available,
    InProgress,
    ObjectivesCompleted,
    ObjectivesCompletedButNoConfirmations,
    Complete,
    Unavailable
}
/// <summary>
/// The trailing comma after the last member is legal C#. Values run from House = 0 to
/// QuestRewardsSelection = 3.
/// </summary>
public enum PopupMessageType {
    House,
    Party,
    QuestRewards,
    QuestRewardsSelection,
}
/// <summary>
/// Nine categories, General = 0 through Furniture = 8.
/// </summary>
public enum MerchantInventoryCategory {
    General,
    CraftingRecipes,
    Headwear,
    Tops,
    Bottoms,
    GlovesShoes,
    Accessories,
    Weapons,
    Furniture
}
/// <summary>
/// The values are grouped into numeric blocks by kind. Consumables use 1-13, crafting recipes
/// 200-240, spirit fragments 1000-1023, equipment 2000-2906, materials 3000-3029, spirits
/// 6000-6019, cosmetics 7000-7137 and furniture 9000-9056.
/// </summary>
public enum ItemIdentifier {
    /// <summary>
    /// None is 0, so an unset ItemIdentifier field or a default value reads as None.
    /// </summary>
    None = 0,
    SmallLifePotion = 1,
    MediumLifePotion = 2,
    LargeLifePotion = 3,
    SmallManaPotion = 4,
    MediumManaPotion = 5,
    LargeManaPotion = 6,
    PortableCampfire = 7,
    StinkBomb = 8,
    PoisonBomb = 9,
    ForestExperiencePotion = 10,
    ReturnScroll = 11,
    ReversalPotion = 12,
    RagePotion = 13,
    /// <summary>
    /// Recipe numbers are not derived from the numbers of the items they produce.
    /// SmallLifePotionCraftingRecipe is 201 while SmallLifePotion is 1, and
    /// NatureStaffCraftingRecipe is 200 while NatureStaff is 2001.
    /// </summary>
    NatureStaffCraftingRecipe = 200,
    SmallLifePotionCraftingRecipe = 201,
    SmallManaPotionCraftingRecipe = 202,
    MediumLifePotionCraftingRecipe = 203,
    MediumManaPotionCraftingRecipe = 204,
    LargeLifePotionCraftingRecipe = 205,
    LargeManaPotionCraftingRecipe = 206,
    IronAmuletCraftingRecipe = 207,
    HornedAmuletCraftingRecipe = 208,
    IronRingCraftingRecipe = 209,
    ShellRingCraftingRecipe = 210,
    FlexiRingCraftingRecipe = 211,
    PortableCampfireCraftingRecipe = 212,
    GoldAmuletCraftingRecipe = 213,
    GoldRingCraftingRecipe = 214,
    VampirismAmuletCraftingRecipe = 215,
    HopRingCraftingRecipe = 216,
    ForestExperiencePotionCraftingRecipe = 217,
    StinkBombCraftingRecipe = 218,
    PoisonBombCraftingRecipe = 219,
    LeatherHelmetCraftingRecipe = 220,
    LeatherChestPieceCraftingRecipe = 221,
    LeatherPantsCraftingRecipe = 222,
    LeatherBootsCraftingRecipe = 223,
    PaddedCapCraftingRecipe = 224,
    WarmthRingCraftingRecipe = 225,
    LightBarrelVerticalCraftingRecipe = 226,
    LightBarrelHorizontalCraftingRecipe = 227,
    DarkBarrelVerticalCraftingRecipe = 228,
    DarkBarrelHorizontalCraftingRecipe = 229,
    BasicClothHeadwearCraftingRecipe = 230,
    BasicClothShirtCraftingRecipe = 231,
    BasicClothPantsCraftingRecipe = 232,
    BasicClothShoesCraftingRecipe = 233,
    LightCrateCraftingRecipe = 234,
    DarkCrateCraftingRecipe = 235,
    LeatherGlovesCraftingRecipe = 236,
    BasicStaffCraftingRecipe = 237,
    WidowStaffCraftingRecipe = 238,
    RagePotionCraftingRecipe = 239,
    EmptyCartCraftingRecipe = 240,
    /// <summary>
    /// Fragments come in blocks of eight per grade in a fixed stat order: Life, Mana, Wisdom,
    /// Dexterity, Willpower, MovementSpeed, CriticalChance, DamageReductionIgnore. Grade F starts
    /// at 1000, E at 1008 and D at 1016. For example, WillpowerSpiritFragmentGradeE is 1008 + 4 =
    /// 1012.
    /// </summary>
    LifeSpiritFragmentGradeF = 1000,
    ManaSpiritFragmentGradeF = 1001,
    WisdomSpiritFragmentGradeF = 1002,
    DexteritySpiritFragmentGradeF = 1003,
    WillpowerSpiritFragmentGradeF = 1004,
    MovementSpeedSpiritFragmentGradeF = 1005,
    CriticalChanceSpiritFragmentGradeF = 1006,
    DamageReductionIgnoreSpiritFragmentGradeF = 1007,
    LifeSpiritFragmentGradeE = 1008,
    ManaSpiritFragmentGradeE = 1009,
    WisdomSpiritFragmentGradeE = 1010,
    DexteritySpiritFragmentGradeE = 1011,
    WillpowerSpiritFragmentGradeE = 1012,
    MovementSpeedSpiritFragmentGradeE = 1013,
    CriticalChanceSpiritFragmentGradeE = 1014,
    DamageReductionIgnoreSpiritFragmentGradeE = 1015,
    LifeSpiritFragmentGradeD = 1016,
    ManaSpiritFragmentGradeD = 1017,
    WisdomSpiritFragmentGradeD = 1018,
    DexteritySpiritFragmentGradeD = 1019,
    WillpowerSpiritFragmentGradeD = 1020,
    MovementSpeedSpiritFragmentGradeD = 1021,
    CriticalChanceSpiritFragmentGradeD = 1022,
    DamageReductionIgnoreSpiritFragmentGradeD = 1023,
    /// <summary>
    /// Equipment uses one hundred-block per slot kind: 2000 staves, 2200 headwear, 2300 amulets,
    /// 2400 tops, 2500 gloves, 2600 pants, 2800 shoes, 2900 rings. No members are numbered in 2100
    /// or 2700.
    /// </summary>
    BasicStaff = 2000,
    NatureStaff = 2001,
    WidowStaff = 2002,
    BasicClothHeadwear = 2200,
    LeatherHelmet = 2201,
    PaddedCap = 2202,
    HornedFurHat = 2203,
    DeerHelmet = 2204,
    BoarHelmet = 2205,
    OlmHeadwear = 2206,
    IronAmulet = 2300,
    HornedAmulet = 2301,
    VampirismAmulet = 2302,
    GoldAmulet = 2303,
    BasicClothShirt = 2400,
    LeatherChestPiece = 2401,
    FurCoat = 2402,
    SnailShellTop = 2403,
    FoxTop = 2404,
    BatWingsTop = 2405,
    LeatherGloves = 2500,
    FurGloves = 2501,
    ScorpionPincerGloves = 2502,
    BasicClothPants = 2600,
    LeatherPants = 2601,
    FurPants = 2602,
    RatTailPants = 2603,
    BasicClothShoes = 2800,
    LeatherBoots = 2801,
    FurBoots = 2802,
    ToadRainBoots = 2803,
    IronRing = 2900,
    ShellRing = 2901,
    FlexiRing = 2902,
    GoldRing = 2903,
    HopRing = 2904,
    WarmthRing = 2905,
    SkunkAuraRing = 2906,
    /// <summary>
    /// Materials occupy 3000 through 3029 with no gaps.
    /// </summary>
    Cloth = 3000,
    Leather = 3001,
    Silk = 3002,
    Stone = 3003,
    Log = 3004,
    Vines = 3005,
    Feather = 3006,
    Fur = 3007,
    CopperBar = 3008,
    SilverBar = 3009,
    GoldBar = 3010,
    IronBar = 3011,
    Sap = 3012,
    SnailGoop = 3013,
    ToadTongue = 3014,
    StinkCloud = 3015,
    SnailShell = 3016,
    MagicFur = 3017,
    Antler = 3018,
    GlassBottle = 3019,
    Fangs = 3020,
    SlinkyTail = 3021,
    Stinger = 3022,
    Frills = 3023,
    HareWool = 3024,
    OwlOrb = 3025,
    EagleFeather = 3026,
    Canines = 3027,
    CrystalSpool = 3028,
    GrandBoarHoof = 3029,
    /// <summary>
    /// Spirits occupy 6000 through 6019 with no gaps.
    /// </summary>
    BoarSpirit = 6000,
    ToadSpirit = 6001,
    FoxSpirit = 6002,
    SnailSpirit = 6003,
    SkunkSpirit = 6004,
    BabySnailSpirit = 6005,
    BatSpirit = 6006,
    BabyDeerSpirit = 6007,
    DeerSpirit = 6008,
    WhiteFoxSpirit = 6009,
    RatSpirit = 6010,
    ScorpionSpirit = 6011,
    OlmSpirit = 6012,
    BabySpiderSpirit = 6013,
    SpiderSpirit = 6014,
    GrandBoarSpirit = 6015,
    HareSpirit = 6016,
    OwlSpirit = 6017,
    EagleSpirit = 6018,
    WolfSpirit = 6019,
    /// <summary>
    /// Cosmetics run from 7000 to 7137 with no gaps. Invisible items and matching sets are spread
    /// through the block rather than grouped together.
    /// </summary>
    FlatCap = 7000,
    SportsCap = 7001,
    StrawHat = 7002,
    TiedShirt = 7003,
    LongSleeveShirt = 7004,
    TankTop = 7005,
    Shorts = 7006,
    SportyPants = 7007,
    TightPants = 7008,
    KneeLengthBoots = 7009,
    MidLengthBoots = 7010,
    SportyShoes = 7011,
    InvisibleHeadwear = 7012,
    InvisibleTop = 7013,
    InvisibleBottom = 7014,
    InvisibleShoes = 7015,
    Bandana = 7016,
    CandleHeadwear = 7017,
    MushroomHeadwear = 7018,
    SproutHeadwear = 7019,
    Brush = 7020,
    Cosmos = 7021,
    DotEarrings = 7022,
    FeatherAccessory = 7023,
    HeartEarrings = 7024,
    HelixPiercing = 7025,
    HoopEarrings = 7026,
    LeafAccessory = 7027,
    MoonEarrings = 7028,
    Rose = 7029,
    EyePatch = 7030,
    RoundGlasses = 7031,
    RoundSunglasses = 7032,
    SquareGlasses = 7033,
    SquareSunglasses = 7034,
    EyebrowPiercing = 7035,
    SeptumPiercing = 7036,
    PlainMask = 7037,
    CatMask = 7038,
    TeethMask = 7039,
    LilyFlowerHat = 7040,
    LilyFlowerTop = 7041,
    LilyFlowerBottoms = 7042,
    LilyFlowerBoots = 7043,
    LilyFlowerAccessory = 7044,
    LilyFlowerStaff = 7045,
    Beanie = 7046,
    BaseballCap = 7047,
    BearEars = 7048,
    BunnyEars = 7049,
    CatEars = 7050,
    DogEars = 7051,
    CamoHat = 7052,
    CowboyHat = 7053,
    WitchHat = 7054,
    BabySnailBeanie = 7055,
    SnailBeanie = 7056,
    ToadBeanie = 7057,
    SkunkBeanie = 7058,
    FoxBeanie = 7059,
    WhiteFoxBeanie = 7060,
    DeerBeanie = 7061,
    BoarBeanie = 7062,
    BatBeanie = 7063,
    RatBeanie = 7064,
    ScorpionBeanie = 7065,
    OlmBeanie = 7066,
    BaggyPants = 7067,
    ButtonUpShirt = 7068,
    CropTop = 7069,
    LayeredVNeck = 7070,
    OversizedShirt = 7071,
    SuspendersShirt = 7072,
    Sweater = 7073,
    TankTopCropTop = 7074,
    TiedCropTop = 7075,
    TuckedInShirt = 7076,
    VNeck = 7077,
    WideSleeveButtonUpShirt = 7078,
    BucketHat = 7079,
    PylonHat = 7080,
    PropellerHat = 7081,
    TallCowboyHat = 7082,
    BlastAFinnHat = 7083,
    MushroomHat = 7084,
    MushroomTop = 7085,
    MushroomBottoms = 7086,
    MushroomShoes = 7087,
    MushroomAccessory = 7088,
    MushroomStaff = 7089,
    CyberBikerHelmet = 7090,
    CyberBikerTop = 7091,
    CyberBikerBottoms = 7092,
    CyberBikerBoots = 7093,
    CyberBikerGloves = 7094,
    CyberBikerStaff = 7095,
    LongSkirt = 7096,
    StrawberryPrincessTiara = 7097,
    StrawberryPrincessTop = 7098,
    StrawberryPrincessSkirt = 7099,
    StrawberryPrincessShoes = 7100,
    StrawberryPrincessAccessory = 7101,
    StrawberryPrincessStaff = 7102,
    BeeHat = 7103,
    DragonflyHat = 7104,
    LadybugHat = 7105,
    FrogHat = 7106,
    BirdHat = 7107,
    RatHat = 7108,
    CatMaidHat = 7109,
    CatMaidTop = 7110,
    CatMaidBottoms = 7111,
    CatMaidShoes = 7112,
    CatMaidGloves = 7113,
    CatMaidStaff = 7114,
    SlimeHeadwear = 7115,
    SlimeTop = 7116,
    SlimeBottoms = 7117,
    SlimeShoes = 7118,
    SlimeGloves = 7119,
    SlimeFace = 7120,
    SlimeStaff = 7121,
    Flats = 7122,
    ShortSkirt = 7123,
    BasicMask = 7124,
    InvisibleGloves = 7125,
    NameStylePaintbrush = 7126,
    BubblesParticles = 7127,
    FlowersParticles = 7128,
    HeartsParticles = 7129,
    LeavesParticles = 7130,
    StarsParticles = 7131,
    SunflowerStaff = 7132,
    LionStaff = 7133,
    FishbowlStaff = 7134,
    SkeletalStaff = 7135,
    CandelabraStaff = 7136,
    ShadowStaff = 7137,
    /// <summary>
    /// Furniture runs from 9000 to 9056. The horizontal barrels (9015, 9016) sit apart from the
    /// vertical ones (9000, 9001).
    /// </summary>
    LightBarrelVertical = 9000,
    DarkBarrelVertical = 9001,
    RusticWoodBench = 9002,
    RusticWoodChair = 9003,
    RusticWoodStool = 9004,
    RusticWoodRoundTable = 9005,
    RusticWoodBigTable = 9006,
    RusticWoodCloset = 9007,
    RusticWoodClock = 9008,
    RusticWoodLamp = 9009,
    RusticWoodChandelier = 9010,
    RusticWoodChest = 9011,
    WhiteCandleOne = 9012,
    WhiteCandleTwo = 9013,
    Backpack = 9014,
    LightBarrelHorizontal = 9015,
    DarkBarrelHorizontal = 9016,
    BasketOne = 9017,
    BasketTwo = 9018,
    BasketThree = 9019,
    LightCrate = 9020,
    DarkCrate = 9021,
    EmptyCart = 9022,
    Flaggon = 9023,
    Tankard = 9024,
    LeatherBookOne = 9025,
    LeatherBookTwo = 9026,
    LeatherBookThree = 9027,
    LeatherboundChest = 9028,
    LeatherboundArmoire = 9029,
    LeatherboundTable = 9030,
    LeatherChair = 9031,
    LeatherCouch = 9032,
    LeatherTableLamp = 9033,
    LeatherStandingLamp = 9034,
    LeatherStool = 9035,
    CashmereArmchair = 9036,
    CashmereCurtain = 9037,
    CashmereDoubleCurtains = 9038,
    CashmereLamp = 9039,
    CashmerePillow = 9040,
    CashmereRug = 9041,
    CashmereSofa = 9042,
    CashmereStool = 9043,
    BabySnailTrophy = 9044,
    SnailTrophy = 9045,
    ToadTrophy = 9046,
    SkunkTrophy = 9047,
    FoxTrophy = 9048,
    WhiteFoxTrophy = 9049,
    BabyDeerTrophy = 9050,
    DeerTrophy = 9051,
    BoarTrophy = 9052,
    BatTrophy = 9053,
    RatTrophy = 9054,
    ScorpionTrophy = 9055,
    /// <summary>
    /// OlmTrophy (9056) is the highest value in the enum.
    /// </summary>
    OlmTrophy = 9056
}
