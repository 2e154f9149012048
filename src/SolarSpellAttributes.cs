/*
 * Two solar spell variants as record structs whose properties return constants, with Level echoing
 * the constructor argument; both share the same cost, timing, damage and targeting values.
 */
using Godot;


public record struct SolarSpell1Attributes(int level) : ISpellAttributes, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
{
    public static int MaxLevel { get => 20; }
    /// <summary>
    /// The only value that differs between the two solar spells; the second one returns false here.
    /// </summary>
    public bool IsReleasable { get => true; }
    public int Level { get => level; }
    public int ManaCost { get => 10; }
    public float CastingDuration { get => 0.3f; }
    public float Delay { get => 0.5f; }
    public float DamageMultiplier { get => 1f; }
    public int TargetCount { get => 1; }
    public int LineCount { get => 1; }
}
public record struct SolarSpell2Attributes(int level) : ISpellAttributes, IDelayableSpell, ICastableSpell, IDamagingSpell, ITargetingSpell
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
