/*
 * Defines the Cave quest "Renee's First Request", open from level 12, which asks for ten kills of
 * each of four enemy types and rewards currency. ReneeSecondRequest names this quest as its
 * required quest.
 */
using System.Collections.Generic;


class ReneeFirstRequest : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.ReneeFirstRequest;
    public override string DisplayName => "Renee's First Request";

    public override RegionIdentifier Region => RegionIdentifier.Cave;

    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 12
    };

    /// <summary>
    /// Holds four separate KillEnemyObjective entries, one per enemy type and each with a count of
    /// 10, so 40 kills in total across the list.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(10, EnemyIdentifier.Bat ),
        new KillEnemyObjective(10, EnemyIdentifier.Rat ),
        new KillEnemyObjective(10, EnemyIdentifier.Scorpion ),
        new KillEnemyObjective(10, EnemyIdentifier.Olm ),
    ];

    /// <summary>
    /// Pays 1000 through QuestRewardCurrency, against 2500 for ReneeSecondRequest.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardCurrency(1000)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"I'm supposed to be getting to the mountain top right about now, but these caves are so dark that I took a wrong turn somewhere."},
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"I need you to go clear out some Manakin so I can safely get out of here."}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Thanks, but I don't know what do to about the darkness."}
    ];
}
