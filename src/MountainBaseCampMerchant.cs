/*
 * Declares the mountain base camp general merchant, whose overridden quest sets are both empty.
 */
using System.Collections.Generic;

internal class MountainBaseCampMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.MountainBaseCampMerchant;
    public override NpcType NpcType => NpcType.GeneralMerchant;

    /// <summary>
    /// Returns a new, empty set on each read, so this merchant offers no quests through this
    /// property.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [

    ];

    public override HashSet<QuestIdentifier> CompletableQuests =>
    [

    ];
}
