/*
 * Gives the mountain quest board a single prompt that tells the player what the board is for.
 */
using System.Collections.Generic;

internal class MountainQuestBoardDialog : NpcDialog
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
