/*
 * Defines the Forest quest "Oh Deer", open from level 8, which asks for Antler items and rewards a
 * QuestRewardItemChoice over three grade-F spirit fragments.
 */
using System.Collections.Generic;


class OhDeer : QuestTemplate
{
    /// <summary>
    /// The objective and the initiation dialog both read this value, so the requested count and the
    /// number the NPC speaks stay in step; both show 20 here.
    /// </summary>
    private const int AntlerCount = 20;
    public override QuestIdentifier Identifier => QuestIdentifier.OhDeer;
    public override string DisplayName => "Oh Deer";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 8
    };

    /// <summary>
    /// This property is expression-bodied, so each read builds a new list, and a caller that
    /// changes it leaves the template untouched.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(AntlerCount, ItemIdentifier.Antler)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItemChoice(
        [
            new(ItemIdentifier.WisdomSpiritFragmentGradeF, 1, false, CosmeticColor.None),
            new(ItemIdentifier.DexteritySpiritFragmentGradeF, 1, false, CosmeticColor.None),
            new(ItemIdentifier.WillpowerSpiritFragmentGradeF, 1, false, CosmeticColor.None),
        ])
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Help! I need some antlers to craft some potions, can you help me out? About {AntlerCount} of them should do the trick."}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"You never fail to deliver!"}
    ];
}
