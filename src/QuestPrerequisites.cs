
/// <summary>
/// Pairs an optional minimum level with an array of quests, and a default instance leaves both
/// null.
/// </summary>
public struct QuestPrerequisites
{
	public int? MinimumLevel;
	public QuestIdentifier[] Quests;
}
