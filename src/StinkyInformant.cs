/// <summary>
/// Forest quest template that lists TongueTied as a prerequisite quest; its one objective counts
/// Skunk kills up to 7, and completion grants a StinkBomb item reward and 40 experience.
/// </summary>
internal class StinkyInformant : QuestTemplate
{

	public override QuestIdentifier Identifier { get => QuestIdentifier.StinkyInformant; }

	public override string DisplayName { get => "Stinky Informant"; }

	public override RegionIdentifier Region { get => RegionIdentifier.Forest; }

	protected override QuestPrerequisites Prerequisites => new() { Quests = [QuestIdentifier.TongueTied] };

	/// <summary>
	/// Each read builds new objective instances, so progress set on one returned list is gone on
	/// the next read.
	/// </summary>
	public override List<QuestObjective> Objectives => [
		new KillEnemyObjective(7, EnemyIdentifier.Skunk),
	];

	public override List<QuestReward> CompletionRewards => [
		new QuestRewardItem(ItemIdentifier.StinkBomb, 10),
		new QuestRewardExperience(40)
	];

	public override List<NpcDialogMessage> InitiationMessages => [
		new() { Message = "My travel guide's missing some info on Skumkies, are you down to hunt a few for educational purposes? I'll reward ya!", IsPlayerMessage = false },
	];

	public override List<NpcDialogMessage> CompletionMessages => [
		new() { Message = "Nice! That's more than enough information. Thanks!", IsPlayerMessage = false }
	];

}
