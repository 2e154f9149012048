/*
 * Spawn points placed in the scene export their settings as an EnemySpawnMarkerData snapshot. The
 * snapshot's capacity and disabled flag change at run time. It picks an enemy by weight and a
 * jittered position around the marker.
 */
using System;
using System.Linq;
using Godot;

public partial class EnemySpawnMarker : Node2D
{
	[Export]
	public int Capacity = 1;

	[Export]
	public EnemySpawnOption[] EnemySpawnOptions = [];

	[Export]
	public bool OneShot = false;

	[Export]
	public float SpawnVarianceX = 0.0f;

	[Export]
	public float SpawnVarianceY = 0.0f;

	/// <summary>
	/// Builds a new record on every read, so field changes on one snapshot leave the marker and
	/// other snapshots untouched.
	/// </summary>
	public EnemySpawnMarkerData EnemySpawnMarkerData => new(
		GlobalPosition,
		Capacity,
		EnemySpawnOptions,
		OneShot,
		SpawnVarianceX,
		SpawnVarianceY
	);
}

public record EnemySpawnMarkerData(
	Vector2 globalPosition,
	int capacity,
	EnemySpawnOption[] enemySpawnOptions,
	bool oneShot,
	float spawnVarianceX,
	float spawnVarianceY
)
{
	public Vector2 GlobalPosition = globalPosition;
	public readonly int InitialCapacity = capacity;
	public int Capacity = capacity;
	public bool OneShot = oneShot;
	public bool Disabled;
	public float SpawnVarianceX = spawnVarianceX;
	public float SpawnVarianceY = spawnVarianceY;
	private readonly int _totalWeight = enemySpawnOptions.Sum(enemySpawnOption => enemySpawnOption.Weight);

	public EnemyIdentifier? GetWeightedRandomEnemyIdentifier()
	{
		if (enemySpawnOptions.Length == 0)
		{
			return null;
		}
		// Draws from 1 to the total weight: with weights 3 and 1, draws 1–3 pick the first option
		// and 4 picks the second.
		int randomWeightedValue = Random.Shared.Next(1, _totalWeight + 1);
		foreach (var option in enemySpawnOptions)
		{
			if (randomWeightedValue <= option.Weight)
			{
				return option.EnemyIdentifier;
			}
			else
			{
				randomWeightedValue -= option.Weight;
			}
		}
		// Just return a random value
		return enemySpawnOptions[Random.Shared.Next(0, enemySpawnOptions.Length)].EnemyIdentifier;
	}

	public int ReserveCapacity()
	{
		if (Capacity <= 0 || Disabled)
		{
			return 0;
		}
		else
		{
			// Hands out all remaining capacity at once and leaves zero behind.
			int previousCapacity = Capacity;
			Capacity = 0;
			return previousCapacity;
		}
	}

	/// <summary>
	/// Shifts each axis by up to half its variance in either direction.
	/// </summary>
	public Vector2 RandomSpawnPosition => new(
		GlobalPosition.X + (Random.Shared.NextSingle() - 0.5f) * SpawnVarianceX,
		GlobalPosition.Y + (Random.Shared.NextSingle() - 0.5f) * SpawnVarianceY
	);
}
