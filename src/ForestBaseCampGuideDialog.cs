/*
 * Supplies the forest base camp guide's dialog: a fixed prompt about the forest, a greeting that
 * depends on quest progress, and extra prompts chosen from the player's current state. The
 * greeting stays a fixed welcome until the FirstSpell quest is completed, then becomes one of
 * three random lines. Dynamic prompts are rebuilt on every call from the player's worn bottoms and
 * level, so they can appear or disappear between conversations.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Dialog handler for the Forest Base Camp Guide NPC.
/// </summary>
class ForestBaseCampGuideDialog : NpcDialog
{
    private readonly List<string> _openingDialogs =
    [
        "How's that spell treating ya? Learned any new ones yet?",
        $"You know what {Global.CharacterName}? I wasn't sure about you, but you're actually kinda cool.",
        $"Heyyy {Global.CharacterName}! Doing good? Staying outta trouble? You better be!",
    ];

    /// <summary>
    /// Each read builds a new list, so a caller that changes the result does not affect later
    /// reads.
    /// </summary>
    public override List<NpcPrompt> Prompts
    {
        get
        {
            return [
                new NpcPrompt
                {
                    Title = "Tell me about this forest",
                    Dialog = [
                        new NpcDialogMessage
                        {
                            IsPlayerMessage = false,
                            Message = "This forest used to be suuuper chill, but lately the creatures have all gone wild. The eastern side is still pretty tame, though, so you're safe to pass through — just don't go wandering off the main path too much!",
                        },
                        new NpcDialogMessage
                        {
                            IsPlayerMessage = false,
                            Message = "But listen up — a little warning for you: the Western forest is way more dangerous. Like, seriously, avoid it at all costs!",
                        },
                    ],
                }
            ];
        }
    }



    public override string GetDynamicOpeningDialog(Player player)
    {
        // For a null player the null-conditional chain yields null, and the "is not true" test
        // treats that like false, so a null player also gets the welcome line.
        if (player?.QuestHandler.CompletedQuests.Contains(QuestIdentifier.FirstSpell) is not true) return "Welcome to Animus!";
        int randomIndex = Random.Shared.Next(0, _openingDialogs.Count);
        return _openingDialogs[randomIndex];
    }

    public override List<NpcPrompt> GetDynamicPrompts(Player player)
    {
        // A null player gets an empty prompt list instead of a null dereference below.
        if (player is null) return [];
        List<NpcPrompt> prompts = [];

        // Shows the prompt when neither the equipment nor the cosmetic bottom slot is filled, or
        // when the cosmetic bottom is InvisibleBottom, even if real equipment is worn.
        if (
            (
                !player.EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Bottom) &&
                !player.CosmeticHandler.HasSlotEquipped(CosmeticSlotType.Bottom)
            ) ||
            player.CosmeticHandler.GetEquippedIdentifier(CosmeticSlotType.Bottom) == ItemIdentifier.InvisibleBottom
        )
        {
            prompts.Add(new NpcPrompt
            {
                Title = "Indecent exposure",
                Dialog = [
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = $"Uh, excuse me — are you seriously just walking around like that? Have some decency and put some pants on, for crying out loud!",
                    },
                ]
            });
        }

        // Inclusive threshold: a level 10 player sees this prompt, a level 9 player does not; it
        // can appear alongside the exposure prompt.
        if (player.StatHandler.Level >= 10)
        {
            prompts.Add(new NpcPrompt
            {
                Title = "Teacher's pride",
                Dialog = [
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message =
                            "Woah, you're getting really strong! " +
                            "Ah, *sniff* is this what a proud teacher feels?",
                    },
                ]
            });
        }
        return prompts;
    }
}
