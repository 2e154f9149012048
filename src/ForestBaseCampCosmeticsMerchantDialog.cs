/*
 * Picks one of three greetings at random on each call; the list is rebuilt every time, so the
 * current Global.CharacterName goes into both greetings that use it.
 */
using System;
using System.Collections.Generic;

internal class ForestBaseCampCosmeticsMerchantDialog : NpcDialog
{
    public override string GetDynamicOpeningDialog(Player player)
    {
        List<string> openingDialogs = [
            $"Oh! {Global.CharacterName} honey, I've got JUST the thing to spice up that wardrobe!~",
            "It's not easy being the most fashionable gal in Animus y'know!",
            $"Oh {Global.CharacterName}… dear… maybe let's try a different outfit, hmm?~"
        ];
        return openingDialogs[Random.Shared.Next(openingDialogs.Count)];
    }
}
