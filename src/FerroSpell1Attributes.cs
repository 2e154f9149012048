/// <summary>
/// Holds one spell's stats, where only the level changes: it is releasable, costs 10 mana, and hits
/// three targets at triple damage.
/// </summary>
public record struct FerroSpell1Attributes(int level) : ISpellAttributes, ITargetingSpell, IDamagingSpell, ICastableSpell {

    public const int Range = 100;

    public int level{
        // A readonly getter lets Level read the value without copying the struct.
        readonly get;
        set;
    } = level;
    public static int MaxLevel => 20;
    public bool IsReleasable => true;
    public readonly int Level => level;

    public int ManaCost => 10;

    public float CastingDuration => 0.4f;

    public float DamageMultiplier => 3f;

    public int TargetCount => 3;

    public int LineCount => 4;

}
