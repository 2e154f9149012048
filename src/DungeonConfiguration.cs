/// <summary>
/// Abstract Dungeon Configuration class to represent the entirety of a dungeon
/// </summary>
public abstract class DungeonConfiguration
{
	/// <summary>
	/// Target level of enemies in the dungeon
	/// </summary>
	public abstract int TargetLevel { get; }
	/// <summary>
	/// Entrance map identifier of the dungeon.
	/// </summary>
	public abstract MapIdentifier EntranceMapIdentifier { get; }
	/// <summary>
	/// A list of all the stages described in the dungeon.
	/// </summary>
	public abstract List<DungeonStage> Stages { get; }
}
