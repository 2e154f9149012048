/*
 * Derives cooldown and force from a settable level. Cooldown drops 0.6 per level but never below
 * 1, so level 5 gives 2.
 */
using Godot;

public record struct EnergyBounceAttributes(int level) : ISpellAttributes, ICooldownSpell, IForceApplyingSpell
{   
    public int level { get; set; } = level;
    public static int MaxLevel => 5;

    public int Level => level;

    public int ManaCost => 5;

    public float BaseCooldown => Mathf.Max(5f - level * 0.6f, 1f);

    public float ForceMultiplier => 150 + level * 20;
}
