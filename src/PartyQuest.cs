using System.Collections.Generic;
using System.Linq;
using MemoryPack;

/// <summary>
/// Represents the current state of a party quest.
/// </summary>
[MemoryPackable]
public partial record PartyQuest {
    /// <summary>
    /// The objectives of the quest.
    /// </summary>
    public required List<QuestObjective> Objectives;

    /// <summary>
    /// The rewards of the quest.
    /// </summary>
    public required List<QuestReward> Rewards;

    /// <summary>
    /// Returns whether all objectives are completed.
    /// </summary>
    /// <remarks>
    /// If there are no objectives, this property will always return <see langword="true" />.
    /// </remarks>
    [MemoryPackIgnore]
    public bool IsCompletable => Objectives.All(o => o.Completed);
}
