/*
 * Supplies the mine guide's conversation: two fixed prompt topics, each a sequence of non-player
 * messages, plus one of three greetings picked at random on each call. The prompt list is rebuilt
 * on every read of Prompts, so enemy names come from EnemyDisplayHandler at that moment and are
 * not cached. The greeting list is filled once in the constructor and only read afterwards, so
 * GetDynamicOpeningDialog depends on the constructor having run and the list being non-empty.
 */
using Godot;
using System;
using System.Collections.Generic;

internal class CaveHideoutGuideDialog : NpcDialog
{
    /// <summary>
    /// Filled in the constructor and only indexed afterwards; if it were empty, Next(0) would
    /// return 0 and indexing it would throw.
    /// </summary>
    private readonly List<string> _openingDialogs;

    public override List<NpcPrompt> Prompts
    {
        // Builds a new list and new message objects on every access, so changing one returned copy
        // does not affect the next read.
        get
        {
            return
            [
                new NpcPrompt
            {
                // The messages in this topic go from the first mine level down to the fourth, then
                // end with how the passages and home teleport work.
                Title = "The Cave Mine",
                Dialog =
                [
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = "Hmph. Another explorer? Name's Clay. Been mining here thirty years — got the scars to prove it."
                    },
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = $"The mine's four levels deep and full of dangers. First level's got {EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Rat)}s, annoying little buggers. You'll feel 'em biting before you see 'em. Second's got {EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Scorpion)}s — nasty bastards with venom that'll make your skin bubble and peel like wet parchment."
                    },
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = "Third level's where you'll find " + EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Olm) + "s — pale, blind things with gills. Don't let 'em grab you."
                    },
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = "Fourth level's where the real danger is. " + EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Spider) + " made its nest down there. Webbing so thick it hangs like curtains. Don't underestimate her, she's taken down too many already — I've heard their screams echo up the shafts."
                    },
                    new NpcDialogMessage
                    {
                        IsPlayerMessage = false,
                        Message = "Each level's got a passage to the next. Won't work 'til you clear the area. If you want to give up just use your home teleport and it'll take you back out. Not everyone is cut out for it."
                    }
                ]
            },
            new NpcPrompt
            {
                Title = "What is hardcore mode?",
                Dialog =
                [
                    new NpcDialogMessage()
                    {
                        IsPlayerMessage = false,
                        Message = "Some explorers want to challenge themselves to a harder mode, as if the caves weren't dangerous enough. Once you've cleared a dungeon solo you can try it out."
                    },
                    new NpcDialogMessage()
                    {
                        IsPlayerMessage = false,
                        Message = "Hardcore dungeons can give better rewards, but the danger makes even regular dungeons look like child's play."
                    }
                ]
            }
            ];
        }
    }

    /// <summary>
    /// Random.Shared.Next(Count) returns 0 to Count - 1, so with three greetings the index is 0, 1
    /// or 2, and consecutive calls may repeat a line.
    /// </summary>
    public override string GetDynamicOpeningDialog(Player player)
    {
        // pick randomly each chat
        return _openingDialogs[Random.Shared.Next(_openingDialogs.Count)];
    }

    public CaveHideoutGuideDialog()
    {
        _openingDialogs =
        [
            "…what?",
            "It's dangerous… don’t do something stupid.",
            "Stay alert…",
        ];
    }
}
