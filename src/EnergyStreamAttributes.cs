/// <summary>
/// Holds a settable level and derives stats from it. It is a releasable cast with zero casting
/// duration. Damage follows three linear bands: level 3 gives 0.2 and level 12 gives 0.45. Targets
/// rise from two to four, one step per band.
/// </summary>
public record struct EnergyStreamAttributes(int level) : ISpellAttributes, ICastableSpell, IDamagingSpell, ITargetingSpell, IDelayableSpell
{
    public int level { get; set; } = level;
    public static int MaxLevel => 15;

    public bool IsReleasable => true;

    public const double ManaDeductionFrequency = 2;

    public int Level => level;

    public int ManaCost => 3;

    public float CastingDuration => 0;

    public float DamageMultiplier => level switch
    {
        <= 5 => 0.05f * level + 0.05f,
        <= 10 => 0.1f * level - 0.45f,
        _ => 0.1f * level - 0.75f
    };

    public int TargetCount => level switch
    {
        <= 5 => 2,
        <= 10 => 3,
        _ => 4
    };


    public float Delay => 0.2f;

    public int LineCount => 1;
}
