/// <summary>
/// Forest quest template with MinimumLevel 7: collect one light and one dark vertical barrel, then
/// take a choice reward between medium life and mana potions, with one NPC line at start and end.
/// </summary>
internal class StorageTroubles : QuestTemplate
{

	public override QuestIdentifier Identifier { get => QuestIdentifier.StorageTroubles; }

	public override string DisplayName { get => "Storage Troubles"; }

	public override RegionIdentifier Region { get => RegionIdentifier.Forest; }

	protected override QuestPrerequisites Prerequisites => new() { MinimumLevel = 7 };

	/// <summary>
	/// Two separate objectives, each with MaxProgress 1, so each barrel type is tracked and
	/// completed on its own.
	/// </summary>
	public override List<QuestObjective> Objectives => [
		new CollectItemObjective(1, ItemIdentifier.LightBarrelVertical), 
		new CollectItemObjective(1, ItemIdentifier.DarkBarrelVertical), 
	];

	/// <summary>
	/// One reward entry wrapping both potion items.
	/// </summary>
	public override List<QuestReward> CompletionRewards => [
		new QuestRewardItemChoice([
			new QuestRewardItem(ItemIdentifier.MediumLifePotion, 20),
			new QuestRewardItem(ItemIdentifier.MediumManaPotion, 20)
		]),
	];

	public override List<NpcDialogMessage> InitiationMessages => [
		new NpcDialogMessage { IsPlayerMessage = false, Message = "That bozo Xavier won't let me do business with him! My storage is running low and I need new barrels!" }
	];

	public override List<NpcDialogMessage> CompletionMessages => [
		new NpcDialogMessage { IsPlayerMessage = false, Message = "I don't get what's that guy's problem… a little gray market business won't hurt nobody! Anyways, thanks again kid." }
	];

}
