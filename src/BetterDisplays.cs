/*
 * Defines a forest quest from level 3 that asks for 3 rustic wood stools and rewards one choice of
 * the Cosmos item in four colors. As in the other quest templates, every property getter builds
 * new objects on each read.
 */
using System.Collections.Generic;

class BetterDisplays : QuestTemplate
{
	public override QuestIdentifier Identifier => QuestIdentifier.BetterDisplays;
	public override string DisplayName => "Better Displays";
	public override RegionIdentifier Region => RegionIdentifier.Forest;
	
	protected override QuestPrerequisites Prerequisites => new()
	{
		MinimumLevel = 3
	};
	
	public override List<QuestObjective> Objectives => new()
	{
		new CollectItemObjective(3, ItemIdentifier.RusticWoodStool)
	};
	
	/// <summary>
	/// One QuestRewardItemChoice wrapping four options of the same item that differ only in color,
	/// unlike templates that list several separate choices.
	/// </summary>
	public override List<QuestReward> CompletionRewards => new()
	{
		new QuestRewardItemChoice(new List<QuestRewardItem>
		{
			new(ItemIdentifier.Cosmos, 1, false, CosmeticColor.Pink),
			new(ItemIdentifier.Cosmos, 1, false, CosmeticColor.Purple),
			new(ItemIdentifier.Cosmos, 1, false, CosmeticColor.Yellow),
			new(ItemIdentifier.Cosmos, 1, false, CosmeticColor.Brown)
		})
	};
	
	public override List<NpcDialogMessage> InitiationMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "My displays have been wiggling lately, I can't risk my precious designs falling! What must a lady do for new pretty stools?!"
		}
	};
	
	public override List<NpcDialogMessage> CompletionMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "My savior! You're my number one hun!"
		}
	};
}
