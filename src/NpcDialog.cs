using System.Collections.Generic;

/// <summary>
/// Describes a class that responds to NPC dialog invocations.
/// </summary>
public abstract class NpcDialog
{
    /// <summary>
    /// Gets the NPC dialog prompts used to populate interactions on the client.
    /// </summary>
    public virtual List<NpcPrompt> Prompts { get; } = [];

    /// <summary>
    /// Returns optional dialog appended before prompts.
    /// </summary>
    /// <param name="player">The player invoking the NPC.</param>
    /// <returns>The opening dialog to append, or <see langword="null"/> if none.</returns>
    public virtual string? GetDynamicOpeningDialog(Player player) => null;

    /// <summary>
    /// Returns optional dialog prompts appended before prompts.
    /// </summary>
    /// <param name="player">The player invoking the NPC.</param>
    /// <returns>A collection of dynamic prompts to append.</returns>
    public virtual List<NpcPrompt> GetDynamicPrompts(Player player) => new();

    /// <summary>
    /// Attempts to get a dialog for the specified NPC.
    /// </summary>
    /// <param name="identifier">The NPC to get dialog for.</param>
    /// <returns>The NPC dialog, or <see langword="null"/> if unsupported.</returns>
    public static NpcDialog? GetDialog(NpcIdentifier identifier)
    {
        // Each call builds a new handler, so field initializers such as interpolated names are
        // evaluated again. All three quest boards share one handler type. Identifiers not listed
        // here yield null, which callers must treat as an NPC without dialog.
        return identifier switch
        {
            NpcIdentifier.ForestBaseCampGuide => new ForestBaseCampGuideDialog(),
            NpcIdentifier.ForestBaseCampMerchant => new ForestBaseCampMerchantDialog(),
            NpcIdentifier.ForestBaseCampQuestBoard or
            NpcIdentifier.CaveQuestBoard or
            NpcIdentifier.MountainQuestBoard => new QuestBoardDialog(),
            NpcIdentifier.CaveHideoutGuide => new CaveHideoutGuideDialog(),
            NpcIdentifier.CaveHideoutMerchant => new CaveHideoutMerchantDialog(),
            NpcIdentifier.ForestBaseCampCosmeticsMerchant => new ForestBaseCampCosmeticsMerchantDialog(),
            NpcIdentifier.ForestBaseCampFurnitureMerchant => new ForestBaseCampFurnitureMerchantDialog(),
            NpcIdentifier.MountainBaseCampGuide => new MountainBaseCampGuideDialog(),
            _ => null
        };
    }
}
