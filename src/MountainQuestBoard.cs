/*
 * Declares the mountain quest board, whose overridden initiable and completable quest sets are
 * both empty.
 */
using System.Collections.Generic;

internal class MountainQuestBoard : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.MountainQuestBoard;
    public override NpcType NpcType => NpcType.QuestBoard;

    /// <summary>
    /// Returns a new, empty set on each read, and never null.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [

    ];

    public override HashSet<QuestIdentifier> CompletableQuests =>
    [

    ];
}
