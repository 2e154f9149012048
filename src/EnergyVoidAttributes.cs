
/// <summary>
/// Fixed numbers for a spell that charges and casts but cannot be released, up to level 15: mana
/// cost 10, casting 1, charging 0.3, base cooldown 15, and a duration that grows with level. Every
/// hit slows with probability 1 for 10.
/// </summary>
public record struct EnergyVoidAttributes(int level) : ISpellAttributes, IChargeableSpell, ICastableSpell, ICooldownSpell, IDurationalSpell, IStatusAfflictingSpell
{
    public static int MaxLevel { get => 15; }
    public bool IsReleasable { get => false; }
    public int Level { get => level; }
    public int ManaCost { get => 10; }
    public float CastingDuration { get => 1f; }
    public float BaseCooldown { get => 15f; }
    /// <summary>
    /// The integer sum 14 + level becomes a float. Level 1 gives 15 and MaxLevel 15 gives 29.
    /// </summary>
    public float Duration { get => 14 + level; }
    public float ChargingDuration { get => 0.3f; }
    public StatusAfflictionData StatusAfflictionData { get => new StatusAfflictionData { StatusAffliction = StatusAffliction.Slow, Duration = 10f, Probability = 1f }; }
}
