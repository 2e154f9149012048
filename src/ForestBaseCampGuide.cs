/*
 * Describes the forest base camp guide NPC: its identifier, plus the quests it can start and the
 * quests it can complete, which here are the same ten.
 */
using Godot;
using System.Collections.Generic;

class ForestBaseCampGuide : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampGuide;
    /// <summary>
    /// Each read of these expression-bodied properties builds a new set, so changes a caller makes
    /// to the returned set do not carry over to later reads.
    /// </summary>
    public override HashSet<QuestIdentifier> InitiableQuests => [
        QuestIdentifier.NewArrival,
        QuestIdentifier.FirstSpell,
        QuestIdentifier.SlayOfTheLand,
        QuestIdentifier.TongueTied,
        QuestIdentifier.StinkyInformant,
        QuestIdentifier.FoxHunt,
        QuestIdentifier.LegendOfTheWhiteFox,
        QuestIdentifier.FeelingSappy,
        QuestIdentifier.OhDeer,
        QuestIdentifier.UpToBat
    ];
    public override HashSet<QuestIdentifier> CompletableQuests => [
        QuestIdentifier.NewArrival,
        QuestIdentifier.FirstSpell,
        QuestIdentifier.SlayOfTheLand,
        QuestIdentifier.TongueTied,
        QuestIdentifier.StinkyInformant,
        QuestIdentifier.FoxHunt,
        QuestIdentifier.LegendOfTheWhiteFox,
        QuestIdentifier.FeelingSappy,
        QuestIdentifier.OhDeer,
        QuestIdentifier.UpToBat
    ];
}
