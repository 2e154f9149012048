/*
 * Holds stats for a releasable, delayed spell whose damage multiplier depends on level and whose
 * hits may burn targets.
 */
using Godot;

public record struct FlameSpell1Attributes(int level) : ISpellAttributes, IDelayableSpell, IStatusAfflictingSpell {
    
    public int level{
        readonly get;
        set;
    } = level;
    public const double ManaDeductionFrequency = 2;
    /// <summary>
    /// X is 100 times direction.X and Y is always -22, which is upward in Godot; direction (-1,0)
    /// gives (-100,-22).
    /// </summary>
    public static Vector2 GetOffset(Vector2 direction) => new Vector2(100 * direction.X, -22);
    public static int MaxLevel => 20;
    public bool IsReleasable => true;
    public readonly int Level => level;
    public int ManaCost => 5;
    public float CastingDuration => 0.3f;
    public float Delay => 0.5f;
    public int TargetCount => 5;
    public float DamageMultiplier {
        get{
            // Worked values: level 5 gives 0.65, 6 gives 0.2, 10 gives 0.6, 11 gives 0.4, and 20
            // gives 1.3.
            return level switch{
                <= 5 => 0.05f * level + 0.4f,
                <= 10 => 0.1f * level - 0.4f,
                _ => 0.1f * level - 0.7f,
            };
        }
    }
    public int LineCount => 1;
    
    /// <summary>
    /// Builds a new value on each read: a burn lasting 5 with a 0.5 probability.
    /// </summary>
    public StatusAfflictionData StatusAfflictionData => new(){
        StatusAffliction = StatusAffliction.Burn,
        Duration = 5,
        Probability = 0.5f,
    };
    
}
