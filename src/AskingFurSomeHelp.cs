/*
 * Defines a forest quest, open from level 6, that asks for 10 fur and rewards three separate
 * choices of cap, long-sleeve shirt and shorts, each offered in red, green or blue. Every member
 * is an expression-bodied override, so each read builds a fresh list or prerequisites object. A
 * caller that edits a returned list changes nothing stored in the template.
 */
using System.Collections.Generic;

class AskingFurSomeHelp : QuestTemplate
{
	public override QuestIdentifier Identifier => QuestIdentifier.AskingFurSomeHelp;
	public override string DisplayName => "Asking Fur Some Help";
	public override RegionIdentifier Region => RegionIdentifier.Forest;
	
	protected override QuestPrerequisites Prerequisites => new()
	{
		MinimumLevel = 6
	};
	
	public override List<QuestObjective> Objectives => new()
	{
		new CollectItemObjective(10, ItemIdentifier.Fur)
	};
	
	/// <summary>
	/// Three QuestRewardItemChoice entries rather than one, so the reward holds three choices with
	/// three options each, not a single choice among nine.
	/// </summary>
	public override List<QuestReward> CompletionRewards => new()
	{
		new QuestRewardItemChoice(new List<QuestRewardItem>
		{
			new(ItemIdentifier.FlatCap, 1, false, CosmeticColor.Red),
			new(ItemIdentifier.FlatCap, 1, false, CosmeticColor.Green),
			new(ItemIdentifier.FlatCap, 1, false, CosmeticColor.Blue)
		}),
		new QuestRewardItemChoice(new List<QuestRewardItem>
		{
			new(ItemIdentifier.LongSleeveShirt, 1, false, CosmeticColor.Red),
			new(ItemIdentifier.LongSleeveShirt, 1, false, CosmeticColor.Green),
			new(ItemIdentifier.LongSleeveShirt, 1, false, CosmeticColor.Blue)
		}),
		new QuestRewardItemChoice(new List<QuestRewardItem>
		{
			new(ItemIdentifier.Shorts, 1, false, CosmeticColor.Red),
			new(ItemIdentifier.Shorts, 1, false, CosmeticColor.Green),
			new(ItemIdentifier.Shorts, 1, false, CosmeticColor.Blue)
		})
	};
	
	/// <summary>
	/// Initiation and completion each hold one line, and IsPlayerMessage false marks it as the NPC
	/// speaking.
	/// </summary>
	public override List<NpcDialogMessage> InitiationMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Hey you, be a doll and get me some fur for my winter collection, would you?"
		}
	};
	
	public override List<NpcDialogMessage> CompletionMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Thanks sweetheart! Be sure to try these on later."
		}
	};
}
