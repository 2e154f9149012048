/*
 * Declares the cave cosmetics merchant NPC, which can both start and complete two quests.
 */
using Godot;
using System.Collections.Generic;

public class CaveCosmeticsMerchant : NpcTemplate
{
	public override NpcIdentifier NpcIdentifier => global::NpcIdentifier.CaveCosmeticsMerchant;
	public override NpcType NpcType => global::NpcType.CosmeticsMerchant;
	public override HashSet<QuestIdentifier> InitiableQuests =>
	[
		QuestIdentifier.BetterDisplays,
		QuestIdentifier.TailsDesired,
	];
	/// <summary>
	/// This set matches the initiable one, so each quest is given out and turned in here.
	/// </summary>
	public override HashSet<QuestIdentifier> CompletableQuests =>
	[
		QuestIdentifier.BetterDisplays,
		QuestIdentifier.TailsDesired,
	];
}
