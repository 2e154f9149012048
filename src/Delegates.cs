

/// <summary>
/// Handler signatures for bestiary updates (an enemy-to-integer map) and chat messages.
/// </summary>
public delegate void PlayerBestiaryUpdatedEventHandler(Dictionary<EnemyIdentifier, int> bestiary);
public delegate void ChatMessageReceivedEventHandler(ChatChannel channel, string authorName, string message, long authorPlayerId);
