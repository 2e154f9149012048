/*
 * Defines the Urgent Antlers forest quest as fixed data. It is open from level 7 and asks the
 * player to collect 7 antlers in return for 10 medium life and 10 medium mana potions.
 */
using System.Collections.Generic;

internal class UrgentAntlers : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.UrgentAntlers;

    public override string DisplayName => "Urgent Antlers";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 7,
    };

    /// <summary>
    /// Collecting is the only objective, so no enemies need to be defeated.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(7, ItemIdentifier.Antler),
    ];

    /// <summary>
    /// Both potion rewards are fixed grants, and there is no choice entry.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.MediumLifePotion, count: 10),
        new QuestRewardItem(ItemIdentifier.MediumManaPotion, count: 10),
    ];

    /// <summary>
    /// The order of properties inside the initializer has no effect, and IsPlayerMessage false
    /// gives this line to the NPC rather than the player.
    /// </summary>
    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage()
        {

            IsPlayerMessage = false,
            Message = "I need antlers stat. \"No questions\" policy required. Can you help me out, kid?",
        },
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
	[
        new NpcDialogMessage()
        {
            IsPlayerMessage = false,
            Message = "Good good hand it over… and here, for your troubles.",
        },
	];
}
