/*
 * Returns one of three fixed opening lines for the cave hideout merchant, chosen at random on each
 * call.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Dialog handler for the CaveHideoutMerchant NPC.
/// </summary>
class CaveHideoutMerchantDialog : NpcDialog
{
    /// <summary>
    /// The character name is read when the instance is constructed, so this line keeps that value
    /// for the instance's lifetime.
    /// </summary>
    private readonly List<string> _openingDialogs = [
        "I was supposed to pass through here, what am I still doing in this damp dirty cave?",
        $"At least YOU understand good business, {Global.CharacterName}… somewhat.",
        "When I'm out of here, I never want to see a cave again!"
    ];

    public override string GetDynamicOpeningDialog(Player player)
    {
        int randomIndex = Random.Shared.Next(0, _openingDialogs.Count);
        return _openingDialogs[randomIndex];
    }

}
