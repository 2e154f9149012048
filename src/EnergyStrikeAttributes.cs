/*
 * Holds a settable level and derives a single-target cast with a fixed range, whose damage and
 * cooldown scale with that level.
 */
using Godot;

public record struct EnergyStrikeAttributes(int level) : ISpellAttributes, ICastableSpell, IDamagingSpell, ICooldownSpell, IDelayableSpell, ITargetingSpell
{
    public const int Range = 200;
    public const int Offset = 30;

    public int level { get; set; } = level;
    public static int MaxLevel => 15;

    public bool IsReleasable => false;

    public int Level => level;
    public int ManaCost => 10;

    public float CastingDuration => 0.5f;

    /// <summary>
    /// Loses one second for every three levels, so level 7 gives 8 - 2 = 6.
    /// </summary>
    public float BaseCooldown => Mathf.Max((int)(8 - Mathf.Floor(level / 3f)), 0);

    /// <summary>
    /// Rises 0.2 per level, so level 15 gives 4.8.
    /// </summary>
    public float DamageMultiplier => 1.8f + 0.2f * level;

    public float Delay => 0.6f;

    public int LineCount => 1;

    public int TargetCount => 1;
}
