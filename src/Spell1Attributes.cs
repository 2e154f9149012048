using MessagePack;

/// <summary>
/// Immutable attributes for
/// <see cref="Caves.Spells.Spell1"/>, this becomes stronger
/// no extra effect other than increased physical damage.
///
/// Should provide General increase of
/// <see cref="Player.PlayerAttributes.PhysicalDamage"/>.<br/>
///
/// </summary>
/// <param name="level">
/// <inheritdoc cref="Level" path="/summary"/>
/// </param>
[MessagePackObject]
public record struct Spell1Attributes(int level) : ISpellAttributes, IDurationalSpell, IDelayableSpell, IChargeableSpell
{
    /// <summary>
    /// Increases the physical damage of <see cref="Player.PlayerAttributes"/>
    /// </summary>
    [Key(nameof(level))]
    public int level { get; set; } = level;

    /// <summary>
    /// The maximum <see cref="level"/> of <see cref="Spell1Attributes"/>
    /// </summary>
    [IgnoreMember]
    public static int MaxLevel => 5;

    /// <summary>
    /// Spell1 only has one cast, having this is pointless.
    /// </summary>
    [IgnoreMember]
    public bool IsReleasable => false;

    /// <inheritdoc/>
    [IgnoreMember]
    public int Level => level;

    /// <summary>
    /// The base mana cost of using this spell, before the
    /// <see cref="ISpell.ManaEfficiencyMultiplier"/> is calculated.
    /// </summary>
    [IgnoreMember]
    public int ManaCost => ((int)(level / 2f)) + 1;

    /// <summary>
    /// The duration of charging this spell.
    /// </summary>
    [IgnoreMember]
    public float ChargingDuration => 0.4f;

    /// <summary>
    /// The delay of this spell, no activities can be done for <see cref="Delay"/> seconds before
    /// recitation. this won't have any effect if there's no charge time
    /// </summary>
    [IgnoreMember]
    public float Delay => 1;

    /// <summary> The duration this spell should last for</summary>
    [IgnoreMember]
    public float Duration => 30;
}
