/*
 * Defines the Forest quest "Urgent Antlers", which follows OhDeer. It requires OhDeer and level 8,
 * asks for more Antler items and pays 500 in currency.
 */
using System.Collections.Generic;


class UrgentAntlers : QuestTemplate
{
    /// <summary>
    /// This constant is private to the class, so it is separate from the 20 in OhDeer, and the
    /// objective here asks for 10. The dialog text does not read it, so changing it leaves the
    /// NPC's wording as it is.
    /// </summary>
    private const int AntlerCount = 10;
    public override QuestIdentifier Identifier => QuestIdentifier.UrgentAntlers;
    public override string DisplayName => "Urgent Antlers";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 8,
        Quests = [ QuestIdentifier.OhDeer ],
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(AntlerCount, ItemIdentifier.Antler)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardCurrency(500)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Good work! The potion I was working on needed a few more antlers, any chance you got few over?" }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"You never fail to deliver!" },
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"And these go great with the rest of the set! Here take these" }
    ];
}
