/*
 * Defines a Forest quest unlocked at level 5. It requires four separate item-collection objectives
 * and rewards glass bottles, with one NPC line at the start and one at completion.
 */
using System.Collections.Generic;

internal class ForestSupplyCocktail : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.ForestSupplyCocktail;

    public override string DisplayName => "Forest Supply Cocktail";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        MinimumLevel = 5
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(4, ItemIdentifier.SnailGoop),
        new CollectItemObjective(5, ItemIdentifier.SnailShell),
        new CollectItemObjective(6, ItemIdentifier.StinkCloud),
        new CollectItemObjective(7, ItemIdentifier.ToadTongue)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.GlassBottle, 10)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            IsPlayerMessage = false,
            Message = "Need some potion ingredients from around the forest to top up my supply. Bring me the items and I'll bring ya some high quality glass."
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            IsPlayerMessage = false,
            Message = "Ha! Thanks kid."
        }
    ];
}
