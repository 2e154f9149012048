
/// <summary>
/// Stat modifier kinds with None at 0, numbered implicitly in declaration order.
/// </summary>
public enum StatModifier
{
	None,
	MaxLifeFixed,
	MaxManaFixed,
	AttackFixed,
	DefenseFixed,
	WisdomFixed,
	DexterityFixed,
	WillpowerFixed,
	MovementSpeedFixed,
	CriticalChanceFixed,
	DamageReductionIgnoreFixed,
	DamageReductionPercent,
	BlindResistance,
	BurnResistance,
	CurseResistance,
	FreezeResistance,
	JoltResistance,
	PoisonResistance,
	SlowResistance,
	SpellDisableResistance,
	StunResistance,
	ReplenishLifeFixed,
	ReplenishManaFixed,
	ExperienceBoostPercent,
	EnemyCurrencyPercent,
	LifeStealPercent,
	HurtTriggerGasCloud,
	/// <summary>
	/// KnockbackResistance is 27, apart from the other resistances numbered 12 to 20.
	/// </summary>
	KnockbackResistance
}
