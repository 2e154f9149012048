
/// <summary>
/// Handler signature carrying a quest identifier together with an NpcIdentifier.
/// </summary>
public delegate void QuestCompletionRequestedEventHandler(QuestIdentifier questIdentifier,
	NpcIdentifier npcIdentifier);
