/// <summary>
/// Holds a settable level that no stat reads, so all values are fixed. It gives a delayed,
/// non-releasable single-target cast with unit damage.
/// </summary>
public record struct HydroSpell2Attributes(int level) : ISpellAttributes, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
{
    public int level { get; set; } = level;
    public static int MaxLevel => 20;

    public bool IsReleasable => false;

    public int Level => level;


    public int ManaCost => 10;

    public float CastingDuration => 0.3f;

    public float Delay => 0.5f;

    public float DamageMultiplier => 1f;

    public int TargetCount => 1;

    public int LineCount => 1;
}
