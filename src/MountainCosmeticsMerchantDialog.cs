/*
 * Gives the mountain cosmetics merchant a randomly chosen opening line, with the character's name
 * filled in on each call.
 */
using System;
using System.Collections.Generic;

internal class MountainCosmeticsMerchantDialog : NpcDialog
{
	public override string GetDynamicOpeningDialog(Player player)
	{
		List<string> openingDialogs =
		[
			$"Oh! {Global.CharacterName} honey, I've got JUST the thing to spice up that wardrobe!~",
			"It's not easy being the most fashionable gal in Animus y'know!",
			$"Oh {Global.CharacterName}… dear… maybe let's try a different outfit, hmm?~",
		];
		// With three entries, Next(3) returns 0, 1 or 2, so each line can be picked.
		return openingDialogs[Random.Shared.Next(openingDialogs.Count)];
	}
}
