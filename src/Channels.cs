/// <summary>
/// The transfer channels that RPCs are sent on, named by what travels on them (see General).
/// </summary>
public static class Channels
{
	/// <summary>
	/// The player's own state and the answers to its requests.
	/// </summary>
	public const int RELIABLE_PLAYER_INFORMATION = General.PlayerStateChannel;
	/// <summary>
	/// The world and the other players in it.
	/// </summary>
	public const int GENERAL_SERVER_MESSAGES = General.WorldStateChannel;
}
