/*
 * Declares the mountain base camp guide with empty initiable and completable quest sets.
 */
using System.Collections.Generic;

internal class MountainBaseCampGuide : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.MountainBaseCampGuide;

    /// <summary>
    /// An empty collection expression yields an empty HashSet, not null.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [

    ];
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [

    ];
}
