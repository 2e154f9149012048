/*
 * Sets up the forest base camp cosmetics merchant as a CosmeticsMerchant whose three quests are
 * listed identically as initiable and completable.
 */
using System.Collections.Generic;

internal class ForestBaseCampCosmeticsMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampCosmeticsMerchant;
    public override NpcType NpcType => NpcType.CosmeticsMerchant;

    /// <summary>
    /// A new set is built on each read, so any edit to this list must be mirrored in
    /// CompletableQuests to keep the two sets matching.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [
        QuestIdentifier.AskingFurSomeHelp,
        QuestIdentifier.BetterDisplays,
        QuestIdentifier.RingRingRing
    ];
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [
        QuestIdentifier.AskingFurSomeHelp,
        QuestIdentifier.BetterDisplays,
        QuestIdentifier.RingRingRing
    ];
}
