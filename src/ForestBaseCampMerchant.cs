/*
 * Sets up the forest base camp general merchant, which carries the largest quest list here: five
 * quests, each both initiable and completable.
 */
using System.Collections.Generic;

internal class ForestBaseCampMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampMerchant;
    public override NpcType NpcType => NpcType.GeneralMerchant;

    /// <summary>
    /// Built fresh on each read. A duplicate entry added here would be dropped by the HashSet
    /// rather than rejected.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [
        QuestIdentifier.ShopFavors,
        QuestIdentifier.ForestSupplyCocktail,
        QuestIdentifier.StorageTroubles,
        QuestIdentifier.UrgentAntlers,
        QuestIdentifier.BoarsAhead
    ];
    /// <summary>
    /// Lists the same five quests in the same order as InitiableQuests.
    /// </summary>
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [
        QuestIdentifier.ShopFavors,
        QuestIdentifier.ForestSupplyCocktail,
        QuestIdentifier.StorageTroubles,
        QuestIdentifier.UrgentAntlers,
        QuestIdentifier.BoarsAhead
    ];
}
