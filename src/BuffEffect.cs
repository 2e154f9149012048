/// <summary>
/// Kinds of buff effect: fixed stat increases or decreases, percentage modifiers, life steal and
/// resistances to status effects; None, value zero, is the default.
/// </summary>
public enum BuffEffect
{
	None,
	DefenseIncreaseFixed,
	MaxLifeIncreaseFixed,
	MaxManaIncreaseFixed,
	MovementSpeedIncreaseFixed,
	MovementSpeedDecreaseFixed,
	EnemyCurrencyIncreasePercent,
	WisdomDecreaseFixed,
	WisdomIncreaseFixed,
	PercentDamageReduction,
	LifeSteal,
	DexterityDecreaseFixed,
	WillpowerIncreaseFixed,
	DexterityIncreaseFixed,
	AttackIncreaseFixed,
	BlindResistance,
	BurnResistance,
	CurseResistance,
	FreezeResistance,
	JoltResistance,
	PoisonResistance,
	SlowResistance,
	StunResistance,
	SpellDisableResistance
}
