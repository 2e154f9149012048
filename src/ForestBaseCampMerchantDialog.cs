/*
 * Greets visitors to the forest base camp merchant with one of three opening lines, picked at
 * random on each call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Dialog handler for the ForestBaseCamp Merchant NPC.
/// </summary>
class ForestBaseCampMerchantDialog : NpcDialog
{
    public override string GetDynamicOpeningDialog(Player player)
    {
        List<string> openingDialogs =
        [
            "Hey kid, any of my fine wares strike your fancy?",
            "I could use a fine spell master to help the business, know any?",
            "I'll have you know ALL my product is high grade. Don't listen to grass head over there.",
        ];
        // The upper bound of Next is exclusive, so with three lines the index is 0, 1 or 2.
        int randomIndex = Random.Shared.Next(0, openingDialogs.Count);
        return openingDialogs[randomIndex];
    }
}
