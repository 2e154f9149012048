/*
 * Defines a level-7 Forest quest with one kill objective against EnemyIdentifier.Deer and a single
 * IronBar reward with the argument 3. Dialog is one line at the start and one at completion.
 */
using System.Collections.Generic;

internal class HelpingShelly : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.HelpingShelly;

    public override string DisplayName => "Helping Shelly";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        MinimumLevel = 7
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(6, EnemyIdentifier.Deer)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.IronBar, 3)
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            // Shelly appears only in this text, the completion line and DisplayName; no identifier
            // or objective refers to her.
            IsPlayerMessage = false,
            Message = "My pet Shelly's been real antsy with all them Elder Staglins stompin 'round. Thin 'em out for me."
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            IsPlayerMessage = false,
            Message = "Shelly already looks better, here's your reward."
        }
    ];
}
