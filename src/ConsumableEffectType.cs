/// <summary>
/// Consumable effects: a fixed life or mana refill, an experience boost, or None.
/// </summary>
public enum ConsumableEffectType
{
	None,
	ReplenishLifeFixed,
	ReplenishManaFixed,
	ExperienceBoost
}
