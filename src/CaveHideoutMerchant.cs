/*
 * Configures the cave hideout general merchant, whose two request quests appear in both the
 * initiable and the completable set.
 */
using System.Collections.Generic;

internal class CaveHideoutMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.CaveHideoutMerchant;
    public override NpcType NpcType => NpcType.GeneralMerchant;
    /// <summary>
    /// Each read builds a new HashSet from the collection expression, so this set and
    /// CompletableQuests are never the same object.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [
        QuestIdentifier.ReneeFirstRequest,
        QuestIdentifier.ReneeSecondRequest
    ];
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [
        QuestIdentifier.ReneeFirstRequest,
        QuestIdentifier.ReneeSecondRequest
    ];
}
