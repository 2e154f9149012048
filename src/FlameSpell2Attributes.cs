/// <summary>
/// Holds a settable level and derives a non-releasable, delayed cast from it. Damage follows three
/// linear bands: level 4 gives 0.6 and level 8 gives 0.4. Targets rise from one to three at levels
/// 6 and 11.
/// </summary>
public record struct FlameSpell2Attributes(int level) : ISpellAttributes, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
{
    public int level { get; set; } = level;

    public static int MaxLevel => 20;

    public bool IsReleasable => false;

    public int Level => level;
    public int ManaCost => 10;

    public float CastingDuration => 0.3f;

    public float Delay => 0.5f;

    public float DamageMultiplier => level switch
    {
        <= 5 => 0.05f * level + 0.4f,
        <= 10 => 0.1f * level - 0.4f,
        _ => 0.1f * level - 0.7f
    };

    public int TargetCount => level switch
    {
        <= 5 => 1,
        <= 10 => 2,
        _ => 3
    };

    public int LineCount => 1;
}
