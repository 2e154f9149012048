/*
 * Defines the Forest quest "Ring Ring Ring", open from level 10, which asks for one ShellRing and
 * rewards a QuestRewardItemChoice over sunglasses.
 */
using System.Collections.Generic;


class RingRingRing : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.RingRingRing;
    public override string DisplayName => "Ring Ring Ring";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 10
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(1, ItemIdentifier.ShellRing)
    ];

    /// <summary>
    /// The choice wraps six entries: RoundSunglasses and SquareSunglasses, each listed in Silver,
    /// Gold and Black. Color is set by the fourth argument and not by separate item identifiers,
    /// and every entry passes 1 and false for the middle arguments.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItemChoice(
        [
            new(ItemIdentifier.RoundSunglasses, 1, false, CosmeticColor.Silver),
            new(ItemIdentifier.RoundSunglasses, 1, false, CosmeticColor.Gold),
            new(ItemIdentifier.RoundSunglasses, 1, false, CosmeticColor.Black),
            new(ItemIdentifier.SquareSunglasses, 1, false, CosmeticColor.Silver),
            new(ItemIdentifier.SquareSunglasses, 1, false, CosmeticColor.Gold),
            new(ItemIdentifier.SquareSunglasses, 1, false, CosmeticColor.Black),
        ])
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Can any big strong mage help a lady out? I'll reward you for a shell ring."}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"What a pretty little thing! Hm, but I don't know if silver is my color."}
    ];
}
