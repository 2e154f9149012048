/*
 * Defines a cave quest unlocked by an earlier quest, PoisonousIntruders, in which the player
 * collects three logs for one iron bar. Its dialog is one NPC line at the start and one at
 * completion.
 */
using System.Collections.Generic;

internal class LightRequest : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.LightRequest;
    public override string DisplayName => "A Light Request";
    public override RegionIdentifier Region => RegionIdentifier.Cave;

    /// <summary>
    /// This quest is gated by another quest rather than by a level, and MinimumLevel is left unset.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        Quests = [QuestIdentifier.PoisonousIntruders],
    };

    /// <summary>
    /// The count of 3 comes before the item, the same argument order KillEnemyObjective uses.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new CollectItemObjective(3, ItemIdentifier.Log),
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.IronBar),
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new()
        {
            IsPlayerMessage = false,
            Message = "'Bout time I refuel the torches in the mine. Else we'll have even more travelers getting lost down there. Can you bring me some wood to use for fuel?",
        },
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new()
        {
            IsPlayerMessage = false,
            Message = "Thanks…",
        },
    ];
}
