/*
 * Sets up the forest base camp furniture merchant as a FurnitureMerchant whose three quests are
 * listed identically as initiable and completable.
 */
using System.Collections.Generic;

internal class ForestBaseCampFurnitureMerchant : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampFurnitureMerchant;
    public override NpcType NpcType => NpcType.FurnitureMerchant;

    /// <summary>
    /// A new set is built on each read, so any edit to this list must be mirrored in
    /// CompletableQuests to keep the two sets matching.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [
        QuestIdentifier.ProtectingTheSluggys,
        QuestIdentifier.Leatherbound,
        QuestIdentifier.HelpingShelly
    ];
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [
        QuestIdentifier.ProtectingTheSluggys,
        QuestIdentifier.Leatherbound,
        QuestIdentifier.HelpingShelly
    ];
}
