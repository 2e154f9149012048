
/// <summary>
/// Handler signature receiving the NpcIdentifier tied to the pressed quest board button.
/// </summary>
public delegate void QuestBoardButtonPressedEventHandler(NpcIdentifier npcIdentifier);
