/*
 * Gives the cave quest board one question, whose answer explains what the board is for.
 */
using System.Collections.Generic;

internal class CaveQuestBoardDialog : NpcDialog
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
