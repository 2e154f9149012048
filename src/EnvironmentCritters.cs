/*
 * Keeps a pool of five critter nodes under this node and, on each map change, gives them critter
 * kinds and spawn positions suited to that map. ProcessNewMap builds the pool on its first call,
 * then looks up kinds by map, falling back to the map's region. If there are no kinds or no entity
 * positions, it deactivates every critter. The positions it stores are also drawn from by
 * GetRandomSpawnPosition.
 */
using System.Collections.Generic;
using Godot;

public partial class EnvironmentCritters : Node2D
{
    #region Methods

    public override void _Ready()
    {
        ZIndex = 0;
    }

    public void ProcessNewMap(Map map)
    {
        // The pool is built only once; later maps reuse the same nodes rather than instantiating
        // new ones.
        if (_critters.Count == 0) InitializeCritters();

        var regionIdentifier = MapData.GetRegionIdentifierByMapIdentifier(map.MapIdentifier);
        // A null per-map result means the map has no override, so the region list applies. For
        // example, a cave map without an override gets rats.
        var critterIdentifiers = GetCritterIdentifiersByMap(map.MapIdentifier) ?? GetCritterIdentifiersByRegion(regionIdentifier);
        
        if (critterIdentifiers.Count == 0)
        {
            foreach (var environmentCritter in _critters)
                environmentCritter.Deactivate();
            
            return;
        }

        // Positions are stored before the empty check, so a map with no positions makes
        // GetRandomSpawnPosition return null. A map with no critter kinds returns earlier and
        // leaves the previous positions in place.
        _spawnPositions = map.GetAllEntityPositions();

        if (_spawnPositions.Count == 0)
        {
            foreach (var environmentCritter in _critters)
                environmentCritter.Deactivate();
            
            return;
        }

        foreach (var environmentCritter in _critters)
        {
            // Position and kind are drawn separately for each critter.
            var spawnPosition = _spawnPositions.GetRandomElement();
            environmentCritter.Initialize(critterIdentifiers.GetRandomElement(), spawnPosition);
        }
    }

    public Vector2? GetRandomSpawnPosition()
    {
        // Null also covers the time before any map has been processed.
        return _spawnPositions.Count == 0 ? null : _spawnPositions.GetRandomElement();
    }

    private void InitializeCritters()
    {
        for (var i = 0; i < EnvironmentCritterCount; i++)
        {
            var environmentCritter = _environmentCritterScene.Instantiate<EnvironmentCritter>();
            _critters.Add(environmentCritter);
            AddChild(environmentCritter);
        }
    }
    
    #region Static Methods
    private static List<EnvironmentCritterIdentifier> GetCritterIdentifiersByMap(MapIdentifier mapIdentifier)
    {
        // Only these three maps override their region, and they get wisps alone.
        return mapIdentifier is MapIdentifier.ForestBaseCamp or MapIdentifier.AnUnfamiliarPlace or MapIdentifier.HiddenSapForest
            ? [EnvironmentCritterIdentifier.MagicWisp]
            : null;
    }
    
    private static List<EnvironmentCritterIdentifier> GetCritterIdentifiersByRegion(RegionIdentifier regionIdentifier)
    {
        // Regions other than forest and cave yield an empty list, which deactivates all critters.
        return regionIdentifier switch
        {
            RegionIdentifier.Forest => _forestCritterIdentifiers,
            RegionIdentifier.Cave => _caveCritterIdentifiers,
            _ => []
        };
    }
    #endregion

    #endregion

    #region Fields

    private const int EnvironmentCritterCount = 5;
    private readonly List<EnvironmentCritter> _critters = new(EnvironmentCritterCount);
    
    private static readonly PackedScene _environmentCritterScene = GD.Load<PackedScene>("res://entities/environment/environment_critters/environment_critter.tscn");
    private static readonly List<EnvironmentCritterIdentifier> _forestCritterIdentifiers =
    [
        EnvironmentCritterIdentifier.Bee,
        EnvironmentCritterIdentifier.BlueDragonfly,
        EnvironmentCritterIdentifier.GreenDragonfly,
        EnvironmentCritterIdentifier.PinkDragonfly,
        EnvironmentCritterIdentifier.Ladybug,
        EnvironmentCritterIdentifier.DarkPigeon,
        EnvironmentCritterIdentifier.LightPigeon,
        EnvironmentCritterIdentifier.Grasshopper,
        EnvironmentCritterIdentifier.LightFrog,
        EnvironmentCritterIdentifier.DarkFrog,
    ];
    
    private static readonly List<EnvironmentCritterIdentifier> _caveCritterIdentifiers =
    [
        EnvironmentCritterIdentifier.DarkRat,
        EnvironmentCritterIdentifier.LightRat,
    ];

    private List<Vector2> _spawnPositions = new();

    #endregion
}
