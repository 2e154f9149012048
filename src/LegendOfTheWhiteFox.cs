/*
 * Defines a forest quest open to players of at least level 7, in which the player must kill one
 * White Fox and receives potions and a crafting recipe. Each list property is expression-bodied,
 * so every read builds a new list rather than returning one shared instance.
 */
using System.Collections.Generic;

internal class LegendOfTheWhiteFox : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.LegendOfTheWhiteFox;
    public override string DisplayName => "Legend of the White Fox";
    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// Only a level floor is set here, and the other prerequisite fields keep whatever defaults
    /// QuestPrerequisites gives them.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 7,
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(1, EnemyIdentifier.WhiteFox),
    ];

    /// <summary>
    /// The recipe entry passes no count, unlike the two potion entries, which pass 25 each.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.MediumLifePotion, 25),
        new QuestRewardItem(ItemIdentifier.MediumManaPotion, 25),
        new QuestRewardItem(ItemIdentifier.WarmthRingCraftingRecipe),
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new()
        {
            IsPlayerMessage = false,
            Message = "The local buzz is that there's a rare and powerful Kitsun in the area, apparently it's taken out a few mages already.",
        },
        new()
        {
            IsPlayerMessage = false,
            Message = "Think you're up for the task to investigate? If you find anything out bring back some proof!",
        },
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new()
        {
            Message = "Wow so it wasn't just a rumour huh? Who would've guessed!",
            IsPlayerMessage = false,
        },
    ];
}
