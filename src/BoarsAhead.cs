/*
 * Defines a forest quest from level 14 whose objective is killing 10 boars, paid with a fixed iron
 * ring. It uses a kill objective and a direct reward item instead of a collect objective or a
 * choice.
 */
using System.Collections.Generic;

class BoarsAhead : QuestTemplate
{
	public override QuestIdentifier Identifier => QuestIdentifier.BoarsAhead;
	public override string DisplayName => "Boars Ahead";
	public override RegionIdentifier Region => RegionIdentifier.Forest;
	
	protected override QuestPrerequisites Prerequisites => new()
	{
		MinimumLevel = 14
	};
	
	public override List<QuestObjective> Objectives => new()
	{
		new KillEnemyObjective(10, EnemyIdentifier.Boar)
	};
	
	/// <summary>
	/// The QuestRewardItem sits directly in the reward list with no choice wrapper and passes
	/// CosmeticColor.None, so there is nothing to pick.
	/// </summary>
	public override List<QuestReward> CompletionRewards => new()
	{
		new QuestRewardItem(ItemIdentifier.IronRing, 1, false, CosmeticColor.None)
	};
	
	public override List<NpcDialogMessage> InitiationMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Hey… uh, buddy!"
		},
		new NpcDialogMessage
		{
			IsPlayerMessage = true,
			Message = "My name is <name>."
		},
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Right! Sure! Whatever, listen, I need a real quick favor. My iron supply has been low lately, it got attacked by those pesky boars! Y'know those piggies just love ramming things!"
		},
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Thin out the forest, will you? It'll help your old pal, Chip, a ton!"
		}
	};
	
	public override List<NpcDialogMessage> CompletionMessages => new()
	{
		new NpcDialogMessage
		{
			IsPlayerMessage = false,
			Message = "Thanks kid. Here, I'm sure you can find a use for this."
		}
	};
}
