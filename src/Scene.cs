
/// <summary>
/// Scene members numbered 0 to 3 in declaration order.
/// </summary>
public enum Scene
{
	CharacterSelection,
	CharacterCreation,
	GameWorld,
	MainMenu
}
