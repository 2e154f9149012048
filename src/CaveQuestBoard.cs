/// <summary>
/// Marks the cave quest board as a QuestBoard NPC and leaves the quest sets to the base template.
/// </summary>
internal class CaveQuestBoard : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.CaveQuestBoard;
    public override NpcType NpcType => NpcType.QuestBoard;
}
