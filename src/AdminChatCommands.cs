/// <summary>
/// Admin chat message kinds plus the server message command string.
/// </summary>
public enum AdminChatMessageType
{
	Chat,
	PlayerJoined,
	PlayerLeft
}

public static class AdminChatCommands
{
	public const string ServerMessage = "servermessage";
}
