/*
 * Defines the Forest quest "Shop Favors", open from level 3, which asks for ten SnailGoop items.
 * Its rewards mix a fixed ReturnScroll entry with a QuestRewardItemChoice over Life, Mana and
 * Dexterity grade-F spirit fragments.
 */
using System.Collections.Generic;


class ShopFavors : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.ShopFavors;
    public override string DisplayName => "Shop Favors";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 3
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(10, ItemIdentifier.SnailGoop)
    ];

    /// <summary>
    /// This list holds two reward objects side by side: ReturnScroll with 2 is its own entry
    /// outside the choice, and the three fragments are grouped inside the QuestRewardItemChoice.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.ReturnScroll, 2, false, CosmeticColor.None),
        new QuestRewardItemChoice(
        [
            new(ItemIdentifier.LifeSpiritFragmentGradeF, 1, false, CosmeticColor.None),
            new(ItemIdentifier.ManaSpiritFragmentGradeF, 1, false, CosmeticColor.None),
            new(ItemIdentifier.DexteritySpiritFragmentGradeF, 1, false, CosmeticColor.None),
        ])
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Hey pal! I saw you do some missions for Alexis, how about we strike a deal, eh? Scratch my back I scratch yours. Get me some snail goop and I give you product, how about it?"}
    ];

    /// <summary>
    /// The second message sets IsPlayerMessage to true, which marks it as the player's reply rather
    /// than an NPC line.
    /// </summary>
    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Nice! Pretty fast too. I think we will get along great."},
        new NpcDialogMessage { IsPlayerMessage = true, Message = $"…"},
    ];
}
