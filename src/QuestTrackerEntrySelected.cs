
/// <summary>
/// Handler signature receiving the QuestIdentifier of the selected tracker entry.
/// </summary>
public delegate void QuestTrackerEntrySelectedEventHandler(QuestIdentifier questIdentifier);
