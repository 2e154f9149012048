/// <summary>
/// Represents a class used to invoke NPC prompts.
/// </summary>
class QuestBoardDialog : NpcDialog
{
    public override string? GetDynamicOpeningDialog(Player player)
    {
        // Same text for every player; the player argument, even null, is ignored.
        return "This is a quest board. Quests from here can be completed by parties for shared rewards.";
    }
}
