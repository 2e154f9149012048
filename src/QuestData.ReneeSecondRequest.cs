/*
 * Defines the Cave quest "Renee's Second Request", which follows ReneeFirstRequest. It requires
 * that quest, keeps the level floor at 12, asks for one EmptyCart item and pays 2500 in currency.
 */
using System.Collections.Generic;


class ReneeSecondRequest : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.ReneeSecondRequest;
    public override string DisplayName => "Renee's Second Request";

    public override RegionIdentifier Region => RegionIdentifier.Cave;

    /// <summary>
    /// Naming ReneeFirstRequest here chains the two quests, and without it only the level 12 floor
    /// would gate this quest.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        Quests = [QuestIdentifier.ReneeFirstRequest],
        MinimumLevel = 12
    };

    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(1, ItemIdentifier.EmptyCart)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardCurrency(2500)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"I'll need a way to bring my supply with me, any chance you can bring me a cart?"}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Thanks again, you're more dependable than I expected…"}
    ];
}
