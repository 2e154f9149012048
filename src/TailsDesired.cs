/// <summary>
/// Cave quest template with MinimumLevel 12: collect 16 SlinkyTail items, then receive one choice
/// reward among three masks, with one NPC line at start and end.
/// </summary>
internal class TailsDesired : QuestTemplate
{

	public override QuestIdentifier Identifier { get => QuestIdentifier.TailsDesired; }

	public override string DisplayName { get => "Tails Desired"; }

	public override RegionIdentifier Region { get => RegionIdentifier.Cave; }

	protected override QuestPrerequisites Prerequisites => new() { MinimumLevel = 12 };

	public override List<QuestObjective> Objectives => [
		new CollectItemObjective(16, ItemIdentifier.SlinkyTail)
	];

	/// <summary>
	/// The mask rewards pass no second argument, unlike the potion and stink bomb rewards, so they
	/// rely on a one-argument QuestRewardItem overload or default.
	/// </summary>
	public override List<QuestReward> CompletionRewards => [
		new QuestRewardItemChoice([
			new QuestRewardItem(ItemIdentifier.PlainMask),
			new QuestRewardItem(ItemIdentifier.CatMask),
			new QuestRewardItem(ItemIdentifier.TeethMask)
		])
	];

	public override List<NpcDialogMessage> InitiationMessages => [
		new NpcDialogMessage { IsPlayerMessage = false, Message = "I've been dying to try my hand at some gorgeous fluffy attire! The store doesn't sell them so can you help a lady get some Slinky tails?" }
	];

	public override List<NpcDialogMessage> CompletionMessages => [
		new NpcDialogMessage { IsPlayerMessage = false, Message = "Thank you sweetheart! You're gonna be a trendsetter!" }
	];

}
