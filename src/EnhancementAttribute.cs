/// <summary>
/// Attributes an enhancement can raise; None, value zero, means no attribute.
/// </summary>
public enum EnhancementAttribute
{
	None,
	Life,
	Mana,
	Wisdom,
	Dexterity,
	Willpower,
	MovementSpeed,
	CriticalChance,
	DamageReductionIgnore
}
