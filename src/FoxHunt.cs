/*
 * Defines a level-6 Forest quest whose single objective is a kill objective on
 * EnemyIdentifier.Fox. It rewards medium life and mana potions and has one NPC line at each end.
 */
using System.Collections.Generic;

public class FoxHunt : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.FoxHunt;

    public override string DisplayName => "Fox Hunt";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        MinimumLevel = 6
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(10, EnemyIdentifier.Fox)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.MediumLifePotion, 10),
        new QuestRewardItem(ItemIdentifier.MediumManaPotion, 10)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            // The urgency in this line is text only; no time limit is set anywhere in this class.
            Message = "The Kitsun population is getting kinda crazy, any takers up to the call of culling? You gotta hurry to get this sorted, though.",
            IsPlayerMessage = false
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            Message =
                "That oughta do it for now, you're keeping our wildlife balanced!",
            IsPlayerMessage = false
        }
    ];
}
