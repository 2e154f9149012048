/*
 * Picks one of three merchant greetings at random, some with the character name inserted.
 */
using System;
using System.Collections.Generic;

internal class CaveCosmeticsMerchantDialog : NpcDialog
{
    public override string GetDynamicOpeningDialog(Player player)
    {
        List<string> dialogs =
        [
            $"Oh! {Global.CharacterName} honey, I've got JUST the thing to spice up that wardrobe!~",
            $"It's not easy being the most fashionable gal in Animus y'know!",
            $"Oh {Global.CharacterName}… dear… maybe let's try a different outfit, hmm?~",
        ];

        // Next(Count) returns 0 to Count-1, so each of the three lines can come up; the player
        // argument is unused.
        return dialogs[Random.Shared.Next(dialogs.Count)];
    }
}
