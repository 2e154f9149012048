/// <summary>
/// Maps the forest base camp quest board identifier to the QuestBoard type and overrides no quest
/// sets.
/// </summary>
internal class ForestBaseCampQuestBoard : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampQuestBoard;
    public override NpcType NpcType => NpcType.QuestBoard;
}
