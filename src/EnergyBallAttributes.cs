/*
 * Holds a settable spell level and derives each stat for the casting, delay, duration, damage and
 * targeting interfaces it implements; some stats are fixed and the rest scale with level.
 */
using System;

public record struct EnergyBallAttributes(int level) : ISpellAttributes, IDurationalSpell, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
{
    public int level { get; set; } = level;
    public static int MaxLevel => 20;

    public const int ProjectileSpeed = 370;

    public const int Offset = 10;

    public bool IsReleasable => false;

    public int Level => level;

    public int ManaCost => 3;

    public float CastingDuration => 0.2f;

    public float Delay => 0.3f;

    /// <summary>
    /// Grows 0.1 per level and is capped at 2, so level 4 gives 1.4 and level 10 and above give 2.
    /// </summary>
    public float Duration => Math.Min(1 + level / 10f, 2f);

    public float DamageMultiplier => level switch
    {
        <= 5 => 0.05f * level + 0.4f,
        <= 10 => 0.1f * level - 0.4f,
        _ => 0.1f * level - 0.7f
    };

    public int LineCount => 1;

    public int TargetCount => level switch
    {
        <= 5 => 1,
        <= 10 => 2,
        _ => 3
    };
}
