
/// <summary>
/// Handler signature receiving a quest index and that quest's QuestState.
/// </summary>
public delegate void QuestSelectedEventHandler(int questIndex, QuestState questState);
