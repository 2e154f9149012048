[MemoryPackable]
public partial class ClearEnemiesStage : DungeonStage
{
	/// <summary>
	/// Maps each enemy identifier to an int count.
	/// </summary>
	private Dictionary<EnemyIdentifier, int> _remainingEnemies;

	public ClearEnemiesStage(MapIdentifier mapIdentifier, bool isCompleted,
							 Dictionary<EnemyIdentifier, int> remainingEnemies) : base(mapIdentifier, isCompleted)
	{
		// Keeps the caller's dictionary reference without copying, so later changes by either side
		// are shared.
		_remainingEnemies = remainingEnemies;
	}

	public Dictionary<EnemyIdentifier, int> RemainingEnemies => _remainingEnemies;
}
