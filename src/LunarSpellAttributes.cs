/*
 * Two lunar spell variants as record structs that report fixed casting, cost and damage numbers
 * through the spell interfaces they implement; the constructor level is the only per-instance
 * value, and in these two types only the second spell's Duration reads it.
 */
using System;
using Godot;


public record struct LunarSpell1Attributes(int level) : ISpellAttributes, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
{
    public static int MaxLevel { get => 20; }
    public bool IsReleasable { get => false; }
    public int Level { get => level; }
    public int ManaCost { get => 10; }
    public float CastingDuration { get => 0.3f; }
    public float Delay { get => 0.5f; }
    public float DamageMultiplier { get => 1f; }
    public int TargetCount { get => 1; }
    public int LineCount { get => 1; }
}
public record struct LunarSpell2Attributes(int level) : ISpellAttributes, IDurationalSpell, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell, IStatusAfflictingSpell
{
    public const int ProjectileSpeed = 300;
    public static int MaxLevel { get => 10; }
    public bool IsReleasable { get => false; }
    public int Level { get => level; }
    public int ManaCost { get => 10; }
    public float CastingDuration { get => 0.3f; }
    public float Delay { get => 0.5f; }
    public float DamageMultiplier { get => 0f; }
    public int TargetCount { get => 5; }
    /// <summary>
    /// Float division keeps fractional steps: level 5 gives 1.5, level 10 gives 2, and any level
    /// above 10 stays capped at 2 by Math.Min.
    /// </summary>
    public float Duration { get => Math.Min(1f + (level / 10f), 2f); }
    public int LineCount { get => 1; }
    /// <summary>
    /// Built anew on each read, so every caller gets its own value rather than a shared instance.
    /// </summary>
    public StatusAfflictionData StatusAfflictionData { get => new StatusAfflictionData { StatusAffliction = StatusAffliction.Curse, Duration = 10f, Probability = 1f }; }
}
