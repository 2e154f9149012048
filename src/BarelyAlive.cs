/*
 * Defines a cave quest from level 8 that asks for 6 small life potions and grants no reward items,
 * with one NPC line at the start and one at completion.
 */
using System.Collections.Generic;

class BarelyAlive : QuestTemplate
{
	public override QuestIdentifier Identifier => QuestIdentifier.BarelyAlive;
	public override string DisplayName => "Barely Alive";
	public override RegionIdentifier Region => RegionIdentifier.Cave;
	protected override QuestPrerequisites Prerequisites => new() { MinimumLevel = 8 };
	
	public override List<QuestObjective> Objectives => new()
	{
		new CollectItemObjective(6, ItemIdentifier.SmallLifePotion)
	};
	
	/// <summary>
	/// Empty list, not null, so code walking the rewards simply sees zero entries.
	/// </summary>
	public override List<QuestReward> CompletionRewards => new();
	
	public override List<NpcDialogMessage> InitiationMessages => new()
	{
		new NpcDialogMessage { IsPlayerMessage = false, Message = "Crystal Spinner won. Need healing, fast." },
	};
	
	public override List<NpcDialogMessage> CompletionMessages => new()
	{
		new NpcDialogMessage { IsPlayerMessage = false, Message = "Got too distracted… thank you." },
	};
}
