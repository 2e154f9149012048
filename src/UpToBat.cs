/*
 * Defines the Up to Bat forest quest as fixed data. It is open from level 9, asks the player to
 * defeat 8 bats, and gives a single reward choice between an iron bar and a gold bar, along with
 * NPC lines for the start and the end of the quest.
 */
using System.Collections.Generic;

public class UpToBat : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.UpToBat;

    public override string DisplayName => "Up to Bat";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// Only a level floor is set here, and no earlier quest is listed.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        MinimumLevel = 9
    };

    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(8, EnemyIdentifier.Bat),
    ];

    /// <summary>
    /// The reward list holds a single choice entry, so no item is granted outside that choice.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
	[
        new QuestRewardItemChoice([
            new QuestRewardItem(ItemIdentifier.IronBar, Quantity: 1),
            new QuestRewardItem(ItemIdentifier.GoldBar, Quantity: 1),
        ]),
	];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage()
        {
            Message = "So, uh, usually I'd take care of this but could ya help take down some Cavbats near the cave? It's not that I'm scared to do it or anything…",
            IsPlayerMessage = false,
        },
    ];
    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage()
        {
            Message = "Thank you for taking care of those things, it's just… those thin wings and floppy ears… ugh.",
            IsPlayerMessage = false,
        },
    ];
}
