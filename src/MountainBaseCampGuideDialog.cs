using System.Collections.Generic;

/// <summary>
/// Provides dialog interactions for the Mountain Base Camp Guide NPC.
/// </summary>
class MountainBaseCampGuideDialog : NpcDialog
{
    /// <summary>
    /// No prompts, and the inherited opening returns null, so this NPC has no greeting.
    /// </summary>
    public override List<NpcPrompt> Prompts
    {
        get { return []; }
    }
}
