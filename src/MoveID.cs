/// <summary>
/// Move identifiers whose implicit values start at 0 with DebugMove1 and count up in declaration
/// order. The remaining names are listed in mostly alphabetical order.
/// </summary>
public enum MoveID
{
	DebugMove1, // Put at 0 index, Trouble to properly identify it
	/// <summary>
	/// Inserting a name before the end raises the value of every later member by one, so any stored
	/// or transmitted numeric move value would then point at a different move.
	/// </summary>
	AquaBall, AquaBurst, AquaJet, AquaPrison, AquaShield, ArmUp, AuraCircle, BloomAttack, BloomWhirl,
	BrightAura, ButterBarrier, ButterBuff, ButterburstAttack, ButterCopy, ButterShield, CaptureAttempt, Cleanse,
	CrystallineUrchin, CrystalProjectiles, CrystalShot, Desperation, DustyBluebellJug, DustyBunnyDoll,
	DustyButterDoll, DustyCogThing, DustyDogDoll, DustyEyeball, DustyFlowerVase, DustyLemonJuice,
	DustyLockedDiary, DustyMagnifier, DustyMonkeyDoll, DustySeashell, DustyTicketStub, DustyWisteriaCarving,
	DustyYouthTonic, Earthquake, EelShock, EpicFart, ExtraTerrestrialRecall, FearMongering, FinalBite,
	FlowerPower, Fracture, FreezeAttack, FrostBiteAttack, FungalCloud, FungalLootAttack, FungalProjectiles,
	FungalSlap, GardenGrowFlora, GardenGrowProjectiles, GardenSwirlAttack, GardenSwirlBuff, GumLeafStim, GumShield,
	GumShieldAttack, GumWall, Healing, HealingAura, HeavyAttack, Hellfire, HydroJet, IceArrow, Immolation,
	InfernalVortex, KnockKnockJoke, LuckyFlower, Oblivion, OceanDepths, OrangeExplosion, Participation, Peck,
	PhasedPounce, QuickFreeze, Rainstorm, RockyRockets, Rockyrollo, Salad, SaladAura, Serenity, ShieldSlam,
	Slingshot, Sneeze, SolarBurst, SolarFlare, Sowing, SpookyScream, SpringBall, SpringLeapAttack, StarthistleBomb,
	StarthistleScare, Sweetness, ThornyFlower, ToxicRings, Trumpet, TrumpetBooster, TumbleWeeds, UmbralAura,
	VergilGlint, VergilSlash, VoltBurst, VoltShield, WarBuff, WarCry, Whipper, WhipperShield, WhipperSwoosh
}
