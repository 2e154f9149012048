using System.Collections.Generic;
using Godot;

/// <summary>
/// Holds the current map: loads the map scene that MapData names for a map identifier, places
/// it, puts the client's own scenes on its markers, and puts a chest, with the area through which
/// the player opens it, on each of its chest spawn markers.
/// </summary>
public partial class MapContainer : Node2D
{
	private static readonly PackedScene _chestScene = ResourceLoader.Load<PackedScene>("res://common/maps/chest/chest.tscn");

	private readonly List<ChestSprite> _chests = [];

	public Map Map { get; private set; }

	/// <summary>
	/// Replaces the current map. Chests named in openChests start opened. Returns null, keeping
	/// the current map, when the identifier has no map scene.
	/// </summary>
	public Map ProcessNewMap(MapIdentifier mapIdentifier, Vector2 mapPosition, HashSet<string> openChests)
	{
		PackedScene mapScene = MapData.GetMapByIdentifier(mapIdentifier);
		if (mapScene == null) return null;

		if (Map != null)
		{
			RemoveChild(Map);
			Map.QueueFree();
		}

		_chests.Clear();

		Map = mapScene.Instantiate<Map>();
		// Set before the map enters the tree, because its _Ready reads it.
		Map.MapIdentifier = mapIdentifier;
		Map.Position = mapPosition;
		AddChild(Map);

		// The map's markers stand where the scenes that the client places itself go (the house).
		foreach (Node node in GetTree().GetNodesInGroup(Groups.DynamicSceneMarkers))
		{
			if (node is DynamicSceneMarker marker && MapDisplayHandler.GetClientScene(marker.Identifier) is { } scene) marker.ReplaceWithNode(scene);
		}

		foreach (ChestSpawnMarker chestSpawnMarker in Map.ChestSpawnMarkers)
		{
			ChestSprite chest = _chestScene.Instantiate<ChestSprite>();
			chest.FlipH = chestSpawnMarker.Flip;
			chestSpawnMarker.AddChild(chest);
			chest.AddChild(new ChestArea { Name = "ChestArea" });
			chest.SetSprite(chestSpawnMarker.SpriteType);

			if (openChests?.Contains(chestSpawnMarker.Name) == true) chest.SetOpened();

			_chests.Add(chest);
		}

		return Map;
	}

	public void ActivateMap() => Map?.Activate();

	/// <summary>
	/// The server has refreshed the player's chests, so every chest can be opened again.
	/// </summary>
	public void RefreshChests()
	{
		foreach (ChestSprite chest in _chests) chest.Close();
	}
}
