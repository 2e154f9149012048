/// <summary>
/// Stats for one spell, where only the level changes: it is not releasable, casts in 0.3, has a 0.5
/// delay, and hits one target.
/// </summary>
public record struct NaturaSpell2Attributes(int level) : ISpellAttributes, IDelayableSpell {

    public int level{
        readonly get;
        set;
    } = level;
    public static int MaxLevel => 20;
    public bool IsReleasable => false;
    public readonly int Level => level;

    public int ManaCost => 10;

    public float CastingDuration => 0.3f;

    public float Delay => 0.5f;

    public float DamageMultiplier => 1f;

    public int TargetCount => 1;

    public int LineCount => 1;

}
