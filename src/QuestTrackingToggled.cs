
/// <summary>
/// Handler signature receiving the QuestIdentifier whose tracking was toggled.
/// </summary>
public delegate void QuestTrackingToggledEventHandler(QuestIdentifier questIdentifier);
