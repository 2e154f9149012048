using System.Linq;
using MemoryPack;


/// <summary>
/// Heals the player over time.
/// </summary>
[MemoryPackable]
public readonly partial struct RecoveryEffect
{
    /// <summary>
    /// Heal frequency (in seconds).
    /// </summary>
    public float Frequency { get; init; }

    /// <summary>
    /// HP recovered per healing (Longest duration first)
    /// </summary>
    public int[] Recovery { get; init; }

    /// <summary>
    /// The total amount the player would be recovered
    /// </summary>
    [MemoryPackIgnore]
    public int TotalAmount => Recovery.Sum();
}

/// <summary>
/// Provide additional experience points to a specific region.
/// </summary>
[MemoryPackable]
public readonly partial struct ExperienceIncreaseEffect
{
    /// <summary>
    /// Amount of experience points received
    /// </summary>
    public int Amount { get; init; }

    /// <summary>
    /// If set, provide the experience boost only to the skills of that region. Otherwise, it is given to all skills.
    /// </summary>
    public RegionIdentifier? RegionIdentifier { get; init; }
}
