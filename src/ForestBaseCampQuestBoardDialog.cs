/*
 * Gives the forest base camp quest board one question, explaining that quests can start or finish
 * there.
 */
using System.Collections.Generic;

internal class ForestBaseCampQuestBoardDialog : NpcDialog
{
	public override List<NpcPrompt> Prompts =>
	[
		new()
		{
			Title = "What is this board?",
			Dialog =
			[
				new() { IsPlayerMessage = false, Message = "This is the Quest Board. Sometimes quests will be available to start or complete here." },
			],
		},
	];
}
