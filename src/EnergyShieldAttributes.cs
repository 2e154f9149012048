/*
 * Derives buff size, cooldown and duration from a settable level for the interfaces it implements.
 */
using System;

public record struct EnergyShieldAttributes(int level) : ISpellAttributes, IBuff, IDurationalSpell, IChargeableSpell, ICooldownSpell
{
    public int level { get; set; } = level;

    public static int MaxLevel => 15;
    public int Level => level;

    public StatModifier StatModifier => StatModifier.DamageReductionPercent;

    public int ManaCost => 15;

    public float ChargingDuration => 0.3f;

    public float BaseCooldown => 60 - (level * 2);

    /// <summary>
    /// Capped at 30, which is reached from level 11 (8 + 22).
    /// </summary>
    public float Duration => Math.Min(8 + (level * 2), 30);

    public float BuffMultiplier => 2 * level;
}
