
/// <summary>
/// Declares identifier enums for portals, spawn markers, regions, quests, world lighting and
/// brightness. Portal and spawn marker members carry explicit numbers, with Unknown at zero and
/// special entries below it. Each enum is numbered on its own, so a place that appears in both
/// usually has different values: EasternForest3_1 is 13 as a portal but 7 as a spawn marker.
/// Casting one enum to the other by value would therefore pick an unrelated member.
/// </summary>
public enum PortalIdentifier
{
	PlayerHouseExit = -2,
	PlayerHouseEntry = -1,
	Unknown = 0,
	AnUnfamiliarPlace_1 = 1,
	ForestBaseCamp_1 = 2,
	ForestBaseCamp_2 = 3,
	EasternEntrance1_1 = 4,
	EasternEntrance1_2 = 5,
	EasternEntrance2_1 = 6,
	EasternEntrance2_2 = 7,
	EasternForest1_1 = 8,
	EasternForest1_2 = 9,
	EasternForest1_3 = 10,
	EasternForest2_1 = 11,
	EasternForest2_2 = 12,
	EasternForest3_1 = 13,
	EasternForest3_2 = 14,
	EasternForest3_3 = 15,
	EasternForest4_1 = 16,
	EasternForest4_2 = 17,
	EasternCaveEntrance_1 = 18,
	EasternCaveEntrance_2 = 19,
	WesternEntrance1_1 = 20,
	WesternEntrance1_2 = 21,
	WesternForest1_1 = 22,
	WesternForest1_2 = 23,
	WesternForest1_3 = 24,
	WesternForest2_1 = 25,
	WesternForest2_2 = 26,
	WesternForest2_3 = 27,
	WesternForest3_1 = 28,
	WesternCaveEntrance_1 = 29,
	WesternCaveEntrance_2 = 30,
	ToadPond_1 = 31,
	FoxDen_1 = 32,
	BoarBeach_1 = 33,
	CaveInterior1_1 = 34,
	CaveInterior1_2 = 35,
	CaveInterior1_3 = 36,
	CaveInterior2_1 = 37,
	CaveInterior2_2 = 38,
	CaveInterior2_3 = 39,
	DeepCaveInterior1_1 = 40,
	DeepCaveInterior1_2 = 41,
	DeepCaveInterior2_1 = 42,
	DeepCaveInterior2_2 = 43,
	DeepCaveHideout_1 = 44,
	DeepCaveHideout_2 = 45,
	ColdCaveInterior_1 = 46,
	ColdCaveInterior_2 = 47,
	CaveDungeonEntrance_1 = 48,
	CaveDungeonEntrance_2 = 49,
	CaveDungeon1_1 = 50,
	CaveDungeon2_1 = 51,
	CaveDungeon3_1 = 52,
	CaveDungeon4_1 = 53,
	ColdCaveExterior_1 = 54,
	ColdCaveExterior_2 = 55,
	ColdCaveExterior_3 = 56,
	SnowyCliff1_1 = 57,
	SnowyCliff1_2 = 58,
	SnowyCliff2_1 = 59,
	SnowyCliff2_2 = 60,
	SnowyCliff3_1 = 61,
	SnowyCliff3_2 = 62,
	IcyPath1_1 = 63,
	IcyPath1_2 = 64,
	IcyPath2_1 = 65,
	IcyPath2_2 = 66,
	IcyPath3_1 = 67,
	IcyPath3_2 = 68,
	MountainBaseCamp_1 = 69,
	HiddenSapForest_1 = 70,
	/// <summary>
	/// Numbered 71 after HiddenSapForest_1 rather than beside WesternForest2_3 at 27, so value
	/// order does not follow area order.
	/// </summary>
	WesternForest2_4 = 71,
	HubForest = 72,
	HubCave = 73
}

public enum SpawnMarkerIdentifier
{
	Unknown = 0,
	/// <summary>
	/// Declared after Unknown yet valued -2, so declaration order differs from numeric order in
	/// this enum.
	/// </summary>
	Hub_1 = -2,
	PlayerHouse = -1,
	AnUnfamiliarPlace_1 = 1,
	ForestBaseCamp_1 = 2,
	EasternEntrance1_1 = 3,
	EasternEntrance2_1 = 4,
	EasternForest1_1 = 5,
	EasternForest2_1 = 6,
	EasternForest3_1 = 7,
	EasternForest4_1 = 8,
	EasternCaveEntrance_1 = 9,
	WesternEntrance1_1 = 10,
	WesternForest1_1 = 11,
	WesternForest2_1 = 12,
	WesternForest3_1 = 13,
	WesternCaveEntrance_1 = 14,
	ToadPond_1 = 15,
	FoxDen_1 = 16,
	BoarBeach_1 = 17,
	CaveInterior1_1 = 18,
	CaveInterior2_1 = 19,
	DeepCaveInterior1_1 = 20,
	DeepCaveInterior2_1 = 21,
	DeepCaveHideout_1 = 22,
	ColdCaveInterior_1 = 23,
	/// <summary>
	/// EasternForest3_2 and EasternCaveEntrance_2 are numbered 24 and 25, after the first-entry
	/// markers rather than beside their areas.
	/// </summary>
	EasternForest3_2 = 24,
	EasternCaveEntrance_2 = 25,
	CaveDungeon1_1 = 26,
	CaveDungeon2_1 = 27,
	CaveDungeon3_1 = 28,
	CaveDungeon4_1 = 29,
	DeepCaveHideout_2 = 30,
	ColdCaveExterior_1 = 31,
	SnowyCliff1 = 32,
	SnowyCliff2 = 33,
	SnowyCliff3 = 34,
	IcyPath1 = 35,
	IcyPath2 = 36,
	IcyPath3 = 37,
	MountainBaseCamp_1 = 38,
	WesternCaveEntrance_2 = 39
}

public enum RegionIdentifier
{
	Secret = -1,
	Unknown = 0,
	Hub = 1,
	Forest = 2,
	Cave = 3,
	CaveDungeon = 4,
	Mountain = 5
}

/// <summary>
/// Members have no explicit values, so they count up from 0 in declaration order (NewArrival is 0,
/// TongueTied is 26), and inserting one mid-list shifts every later value.
/// </summary>
public enum QuestIdentifier
{
    NewArrival,
    FirstSpell,
    SlayOfTheLand,
    ShopFavors,
    LegendOfTheWhiteFox,
    OhDeer,
    BoarsAhead,
    StinkyInformant,
    FoxHunt,
    FeelingSappy,
    UpToBat,
    ForestSupplyCocktail,
    UrgentAntlers,
    StorageTroubles,
    ProtectingTheSluggys,
    Leatherbound,
    HelpingShelly,
    AskingFurSomeHelp,
    BetterDisplays,
    TailsDesired,
    RingRingRing,
    ReneeFirstRequest,
    ReneeSecondRequest,
    BarelyAlive,
    PoisonousIntruders,
	LightRequest,
	TongueTied
}

public enum WorldLightingType
{
	None,
	WarmSunlight,
	CoolSunlight
}

public enum WorldBrightnessLevel
{
	/// <summary>
	/// Full is 0 and Two is 8, so the numeric value rises as the number in the member's name falls.
	/// </summary>
	Full,
	Nine,
	Eight,
	Seven,
	Six,
	Five,
	Four,
	Three,
	Two
}
