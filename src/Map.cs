/*
 * Holds a map scene's editor-configured NPCs, portals, spawn markers, chest markers and
 * boundaries, and answers position and lookup queries about them. _Ready indexes portals and NPCs
 * by identifier, so portal positions, NPC lookups and identifier sets stay empty until the node is
 * ready. Activate turns on every portal once and then raises MapActivated.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

[GlobalClass]
public partial class Map : Node2D
{
	[Export] public Npc[] Npcs { get; private set; } = [];
	[Export] public Portal[] Portals { get; private set; } = [];
	[Export] private MapBoundaries _boundaries;

	[Export] private Node[] _playerMonitoringNodes = [];

	[Export] private SpawnMarker[] _spawnMarkers = [];
	[Export] private EnemySpawnMarker[] _enemySpawnMarkers = [];
	[Export] public WeatherEffectType WeatherEffectType;

	[Export] public ChestSpawnMarker[] ChestSpawnMarkers = [];

	private Dictionary<PortalIdentifier, Portal> _portalLookup { get; } = new();
	private Dictionary<NpcIdentifier, Npc> _npcLookup { get; } = new();
	public MapIdentifier MapIdentifier;
	public bool Activated { get; private set; }

	public DungeonIdentifier? DungeonIdentifier;

	public event MapActivatedEventHandler MapActivated;
	public delegate void MapActivatedEventHandler();

	public HashSet<NpcIdentifier> NpcIdentifiers => _npcLookup.Keys.ToHashSet();
	public HashSet<PortalIdentifier> PortalIdentifiers => _portalLookup.Keys.ToHashSet();

	public override void _Ready()
	{
		// MapIdentifier is a plain field read here, so it must be assigned before _Ready runs.
		// Only the PlayerHouse map turns Y-sorting off.
		YSortEnabled = MapIdentifier != MapIdentifier.PlayerHouse;
		// If two portals share an identifier, the later one overwrites the earlier in the lookup.
		// The same holds for NPCs below.
		foreach (var portal in Portals)
			_portalLookup[portal.Identifier] = portal;

		foreach (var npc in Npcs)
			_npcLookup[npc.Identifier] = npc;
	}

	public Vector2? GetPortalPosition(PortalIdentifier portalIdentifier)
	{
		// An unknown identifier yields null instead of throwing.
		var portal = _portalLookup.GetValueOrDefault(portalIdentifier);
		return portal?.SpawnPosition;
	}

	public float GetBoundaryWidth()
	{
		// A map with no boundaries reports zero width. Reversed bounds are clamped, so left 100
		// and right 40 give 0, not -60.
		var (left, right, _, _) = _boundaries?.BoundaryPositions ?? (0f, 0f, 0f, 0f);
		return Math.Max(0f, right - left);
	}

	public void ProcessPlayerLeftMap(long playerId)
	{
		foreach (var monitoringNode in _playerMonitoringNodes)
		{
			// Nodes that don't implement IPlayerMonitoring are skipped without error.
			if (monitoringNode is IPlayerMonitoring playerMonitoringNode)
				playerMonitoringNode.OnPlayerLeftMap(playerId);
		}
	}

	public Vector2? GetSpawnMarkerPosition(SpawnMarkerIdentifier spawnMarkerIdentifier)
	{
		// A linear scan that returns the first match. Null array entries are tolerated, and no
		// match gives null.
		var spawnMarker =
			_spawnMarkers.FirstOrDefault(sm => sm?.Identifier == spawnMarkerIdentifier);
		return spawnMarker?.SpawnPosition;
	}

	public Npc GetNpc(NpcIdentifier npcIdentifier) => _npcLookup.GetValueOrDefault(npcIdentifier);

	public List<Vector2> GetAllEntityPositions()
	{
		List<Vector2> entityPositions = [];
		foreach (var chestSpawnMarker in ChestSpawnMarkers)
		{
			entityPositions.Add(chestSpawnMarker.GetGlobalPosition());
		}

		foreach (var enemySpawnMarker in _enemySpawnMarkers)
		{
			entityPositions.Add(enemySpawnMarker.GetGlobalPosition());
		}

		foreach (var npc in Npcs)
		{
			entityPositions.Add(npc.GetGlobalPosition());
		}

		foreach (var portal in Portals)
		{
			entityPositions.Add(portal.SpawnPosition);
		}

		foreach (var spawnMarker in _spawnMarkers)
		{
			entityPositions.Add(spawnMarker.SpawnPosition);
		}

		return entityPositions;
	}

	public Vector2? GetRandomSpawnMarkerPosition()
	{
		// With no spawn markers this falls back to a random portal, and returns null only when
		// both arrays are empty. The upper bound of Next is exclusive, so 3 portals give indices 0
		// to 2.
		if (_spawnMarkers.Length == 0)
			return Portals.Length == 0 ? null : Portals[Random.Shared.Next(0, Portals.Length)].SpawnPosition;
		return _spawnMarkers[Random.Shared.Next(0, _spawnMarkers.Length)].SpawnPosition;
	}

	public void Activate()
	{
		// Repeat calls do nothing, so MapActivated fires at most once.
		if (Activated) return;

		foreach (var portal in Portals)
			portal.Active = true;
		// The flag is set before the event is raised, so handlers see Activated as true.
		Activated = true;
		MapActivated?.Invoke();
	}

	private bool HasSpawnData => _enemySpawnMarkers.Length != 0;

	public List<EnemySpawnMarkerData> GetEnemySpawnData()
	{
		List<EnemySpawnMarkerData> enemySpawnData = new();
		foreach (var enemySpawnMarker in _enemySpawnMarkers)
		{
			enemySpawnData.Add(enemySpawnMarker.EnemySpawnMarkerData);
		}

		return enemySpawnData;
	}

	public Dictionary<StringName, Vector2> GetChestData()
	{
		var chestData = new Dictionary<StringName, Vector2>();

		foreach (var chestMarker in ChestSpawnMarkers)
		{
			// Keyed by node name, so if two markers share a name the later one's position wins.
			chestData[chestMarker.GetName()] = chestMarker.GetGlobalPosition();
		}

		return chestData;
	}

	public bool HasNpc(NpcIdentifier npcIdentifier) => _npcLookup.ContainsKey(npcIdentifier);

	/// <summary>
	/// The first two values are left and right, as GetBoundaryWidth reads them. All four are zero
	/// when no boundaries are assigned.
	/// </summary>
	public (float, float, float, float) BoundaryPositions => _boundaries?.BoundaryPositions ?? (0, 0, 0, 0);
}
