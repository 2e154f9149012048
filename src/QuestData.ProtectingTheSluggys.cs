/*
 * Defines the Forest quest "Protecting the Sluggys", open from level 4 with no required quest,
 * which asks for ten Toad kills and pays out in Log items.
 */
using System.Collections.Generic;


class ProtectingTheSluggys : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.ProtectingTheSluggys;
    public override string DisplayName => "Protecting the Sluggys";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// Only a level floor is set here, with no Quests list, unlike chained quests such as
    /// ReneeSecondRequest.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 4
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(10, EnemyIdentifier.Toad)
    ];

    /// <summary>
    /// A single QuestRewardItem that pairs Log with 5.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.Log, 5, false, CosmeticColor.None)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Darn Toadims been hurtin' the local Sluggys! Need you to scare 'em off so the lil ones are safer"}
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage { IsPlayerMessage = false, Message = $"Phew thanks. What? No it's not that I care, it's just.. for nature or somethin'."}
    ];
}
