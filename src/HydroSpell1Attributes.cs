/// <summary>
/// Holds a settable level that no stat reads, so every value is fixed. It gives a non-releasable
/// two-line cast with a knockback multiplier of 3, unit damage, three targets and a one-second
/// duration.
/// </summary>
public record struct HydroSpell1Attributes(int level) : ISpellAttributes, IAdditionalKnockbackSpell, ICastableSpell, IDamagingSpell, IDurationalSpell, ITargetingSpell
{
    public int level { get; set; } = level;
    public static int MaxLevel => 20;

    public const int ProjectileSpeed = 500;

    public float KnockbackMultiplier => 3f;

    public bool IsReleasable => false;

    public int Level => level;

    public int ManaCost => 10;

    public float CastingDuration => 0.25f;

    public float DamageMultiplier => 1f;

    public int TargetCount => 3;

    public float Duration => 1f;

    public int LineCount => 2;
}
