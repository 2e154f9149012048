
/// <summary>
/// Afflictions with None at 0 and the rest numbered in order.
/// </summary>
public enum StatusAffliction
{
	None,
	Blind,
	Burn,
	Curse,
	Freeze,
	Jolt,
	MovementNormalize,
	Poison,
	Slow,
	Stun,
	SpellDisable
}
