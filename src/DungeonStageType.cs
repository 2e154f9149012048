/// <summary>
/// Kind of dungeon stage: an entrance, or a stage whose enemies must be cleared.
/// </summary>
public enum DungeonStageType
{
	Entrance,
	ClearEnemies
}
