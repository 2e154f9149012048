/*
 * Defines the Cave quest "Poisonous Intruders", which asks for ten Scorpion kills, is gated on
 * level 8 and on BarelyAlive, and rewards PoisonBomb items.
 */
using System.Collections.Generic;


class PoisonousIntruders : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.PoisonousIntruders;
    public override string DisplayName => "Poisonous Intruders";

    public override RegionIdentifier Region => RegionIdentifier.Cave;

    /// <summary>
    /// Both fields are set, so this quest needs BarelyAlive as a prior quest as well as a level of
    /// at least 8.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        Quests = [QuestIdentifier.BarelyAlive],
        MinimumLevel = 8
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(10, EnemyIdentifier.Scorpion)
    ];

    /// <summary>
    /// A single QuestRewardItem that pairs PoisonBomb with 20 and uses no cosmetic color.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.PoisonBomb, 20, false, CosmeticColor.None)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Too many Scorps. Dangerous. Get them."}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Good."}
    ];
}
