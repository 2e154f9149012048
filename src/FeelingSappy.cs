/*
 * Defines a level-gated Forest quest entirely through overridden, expression-bodied QuestTemplate
 * properties: one item-collection objective, two item rewards, and NPC dialog shown at the start
 * and at completion. Because every property uses =>, each read builds a new list or object, so
 * changes to a returned list are not kept between accesses.
 */
using System.Collections.Generic;

public class FeelingSappy : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.FeelingSappy;

    public override string DisplayName => "Feeling Sappy";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// Only MinimumLevel is set here; no prerequisite quests are listed, unlike FirstSpell.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        MinimumLevel = 6
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(1, ItemIdentifier.Sap)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.Sap, 1),
        new QuestRewardItem(ItemIdentifier.NatureStaffCraftingRecipe)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            Message =
                "You're really starting to look like a real mage out there, feels like just yesterday you arrived here looking completely lost. Time sure does fly… not that I'm sad about it or anything…",
            IsPlayerMessage = false
        },
        new NpcDialogMessage
        {
            Message =
                "Say, Chip over there just got in some new supplies and I managed to snag myself a couple rare items. One of them I think you'd really like, but I need ya to get something first.",
            IsPlayerMessage = false
        },
        new NpcDialogMessage
        {
            Message =
                "There's a special tree hidden somewhere in the Western forest, I need you to find it and bring me back some tree sap. What do you say? And don't forget, the West side is no joke, one wrong step and you might not make it back.",
            IsPlayerMessage = false
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            Message =
                "Wow, you really did it! As promised, here's the secret item, don't tell anyone else about it!",
            IsPlayerMessage = false
        }
    ];
}
