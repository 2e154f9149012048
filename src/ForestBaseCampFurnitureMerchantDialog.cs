using System;
using System.Collections.Generic;

/// <summary>
/// Dialog handler for the Forest Base Camp furniture merchant.
/// </summary>
class ForestBaseCampFurnitureMerchantDialog : NpcDialog
{
    private readonly List<string> _openingDialogs = [
        "I ain't doin' business with crooks like Chip.",
        "Shelly ain't just a Sluggy, she's my frie- I mean my mount!",
        "Don't forget, partner, measure twice… cut once.",
    ];

    public override string GetDynamicOpeningDialog(Player player)
    {
        // Next excludes its upper bound, so the index covers every entry; an empty list would make
        // indexing throw.
        return _openingDialogs[Random.Shared.Next(0, _openingDialogs.Count)];
    }
}
