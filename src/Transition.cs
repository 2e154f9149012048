
/// <summary>
/// Transition kinds numbered 0 to 7, including PlayerRespawn, Portal and Unauthorized.
/// </summary>
public enum Transition
{
	CharacterSelection,
	CharacterCreation,
	GameWorld,
	MainMenu,
	PlayerRespawn,
	Portal,
	Teleport,
	Unauthorized
}
