
/// <summary>
/// Spells are grouped in blocks of 100 per school, so new spells go in their school's block.
/// </summary>
public enum SpellIdentifier
{
	/// <summary>
	/// None stays 0 so an empty slot equals the default value.
	/// </summary>
	None = 0,
	/// <summary>
	/// A plain hit rather than a cast spell, so it is never released.
	/// </summary>
	Hit = 1,
	EnergyBall = 100,
	EnergyShield = 101,
	EnergyStrike = 102,
	EnergyBounce = 103,
	EnergyStream = 104,
	EnergyVoid = 105,
	FlameSpell1 = 200,
	FlameSpell2 = 201,
	HydroSpell1 = 300,
	HydroSpell2 = 301,
	SolarSpell1 = 400,
	SolarSpell2 = 401,
	LunarSpell1 = 500,
	LunarSpell2 = 501,
	FerroSpell1 = 600,
	FerroSpell2 = 601,
	NaturaSpell1 = 700,
	NaturaSpell2 = 701,
}
