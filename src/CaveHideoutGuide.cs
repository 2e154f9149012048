/*
 * Declares the cave hideout guide NPC. It leaves NpcType to the base template and lists the same
 * three quests as both initiable and completable.
 */
using System.Collections.Generic;

internal class CaveHideoutGuide : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.CaveHideoutGuide;
    /// <summary>
    /// Expression-bodied, so every read builds a fresh set, and editing the returned set changes
    /// nothing stored here.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests =>
    [
        QuestIdentifier.BarelyAlive,
        QuestIdentifier.PoisonousIntruders,
        QuestIdentifier.LightRequest
    ];
    public override HashSet<QuestIdentifier> CompletableQuests =>
    [
        QuestIdentifier.BarelyAlive,
        QuestIdentifier.PoisonousIntruders,
        QuestIdentifier.LightRequest
    ];
}
