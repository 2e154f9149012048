/*
 * Defines a level-6 Forest quest that asks for Leather through one collection objective and grants
 * two crafting recipes, a light and a dark vertical barrel. NPC dialog is one short line at the
 * start and one at completion.
 */
using System.Collections.Generic;

internal class Leatherbound : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.Leatherbound;

    public override string DisplayName => "Leatherbound";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        MinimumLevel = 6
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(6, ItemIdentifier.Leather)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.LightBarrelVerticalCraftingRecipe),
        new QuestRewardItem(ItemIdentifier.DarkBarrelVerticalCraftingRecipe)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            IsPlayerMessage = false,
            Message = "Runnin' low on leather, there's good loot in it for any takers."
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            // This line refers back to the loot promised at initiation, so its wording assumes
            // both recipe rewards are granted together.
            IsPlayerMessage = false,
            Message = "Here you are, as promised."
        }
    ];
}
