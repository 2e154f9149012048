/// <summary>
/// Cave mine dungeon stages: the entrance, then stages one through four.
/// </summary>
public enum DungeonStageIdentifier
{
	CaveMineEntrance,
	CaveMine1,
	CaveMine2,
	CaveMine3,
	CaveMine4
}
