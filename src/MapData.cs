/*
 * Turns a MapIdentifier into what the game needs to run that map: the scene to instance, its
 * region, the map to respawn on, a portal node name and per-map flags. GetMapByIdentifier and
 * GetRegionIdentifierByMapIdentifier are separate switches over the same identifiers, and
 * GetRespawnMapByActiveMap builds on the region switch. A new map therefore needs an arm in both
 * switches. Listed in only one, it would either fail to load or report region Unknown and respawn
 * at the forest camp. None of the methods hold state, so they can be called in any order without
 * setup.
 */
using Godot;

/// <summary>
/// Static because it holds no state; every answer is fixed by the switch arms below.
/// </summary>
public static class MapData
{
  /// <summary>
  /// Returns the scene for a map, or null for any identifier without an arm here, so callers must
  /// check for null before instancing.
  /// </summary>
  public static PackedScene GetMapByIdentifier(MapIdentifier mapIdentifier)
  {
    // CacheMode.Reuse hands back the already loaded PackedScene when the path is in Godot's
    // resource cache, so entering the same map repeatedly does not read the file again. A path
    // that no longer exists makes Load return null, which looks the same to the caller as an
    // unlisted identifier.
    return mapIdentifier switch
    {
        MapIdentifier.Hub                         => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/hub/hub.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.PlayerHouse                 => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/player_house/player_house.tscn", null, ResourceLoader.CacheMode.Reuse),

        // Forest
        MapIdentifier.AnUnfamiliarPlace           => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/unfamiliar_place.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.ForestBaseCamp              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/forest_base_camp.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternEntrance1            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_entrance_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternEntrance2            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_entrance_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternForest1              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_forest_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternForest2              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_forest_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternForest3              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_forest_3.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternForest4              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_forest_4.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.EasternCaveEntrance         => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/eastern_cave_entrance.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.WesternEntrance1            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/western_entrance_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.WesternForest1              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/western_forest_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.WesternForest2              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/western_forest_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.WesternForest3              => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/western_forest_3.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.WesternCaveEntrance         => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/western_cave_entrance.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.ToadPond                    => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/toad_pond.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.FoxDen                      => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/fox_den.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.BoarBeach                   => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/boar_beach.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.HiddenSapForest             => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/forest/hidden_sap_forest.tscn", null, ResourceLoader.CacheMode.Reuse),

        // Cave
        MapIdentifier.CaveInterior1               => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_interior_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.CaveInterior2               => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_interior_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.DeepCaveInterior1           => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/deep_cave_interior_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.DeepCaveInterior2           => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/deep_cave_interior_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.DeepCaveHideout             => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/deep_cave_hideout.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.ColdCaveInterior            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cold_cave_interior.tscn", null, ResourceLoader.CacheMode.Reuse),

        // Cave Dungeon
        MapIdentifier.CaveMineEntrance            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_dungeon/cave_dungeon_entrance.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.CaveMine1                   => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_dungeon/cave_dungeon_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.CaveMine2                   => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_dungeon/cave_dungeon_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.CaveMine3                   => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_dungeon/cave_dungeon_3.tscn", null, ResourceLoader.CacheMode.Reuse),          
        MapIdentifier.CaveMine4                   => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/cave/cave_dungeon/cave_dungeon_4.tscn", null, ResourceLoader.CacheMode.Reuse),

        // Mountain
        MapIdentifier.ColdCaveExterior            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/cold_cave_exterior.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.SnowyCliff1                 => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/snowy_cliff_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.SnowyCliff2                 => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/snowy_cliff_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.SnowyCliff3                 => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/snowy_cliff_3.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.IcyPath1                    => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/icy_path_1.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.IcyPath2                    => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/icy_path_2.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.IcyPath3                    => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/icy_path_3.tscn", null, ResourceLoader.CacheMode.Reuse),
        MapIdentifier.MountainBaseCamp            => ResourceLoader.Load<PackedScene>("res://common/maps/scenes/mountain/mountain_base_camp.tscn", null, ResourceLoader.CacheMode.Reuse),

        _                                         => null
    };
  }

  /// <summary>
  /// Groups each map into a region, which decides where the player respawns. Any identifier not
  /// listed here gets RegionIdentifier.Unknown instead of an error.
  /// </summary>
  public static RegionIdentifier GetRegionIdentifierByMapIdentifier(MapIdentifier mapIdentifier)
  {
    // Region grouping follows these arms, not the file folders. The CaveMine maps load scenes from
    // cave/cave_dungeon and map to CaveDungeon, not Cave. ColdCaveExterior is Mountain, while
    // ColdCaveInterior is Cave. PlayerHouse is the only map placed in Secret.
    return mapIdentifier switch
    {
        MapIdentifier.Hub                         => RegionIdentifier.Hub,
        MapIdentifier.PlayerHouse                 => RegionIdentifier.Secret,
        MapIdentifier.AnUnfamiliarPlace           => RegionIdentifier.Forest,
        MapIdentifier.ForestBaseCamp              => RegionIdentifier.Forest,
        MapIdentifier.EasternEntrance1            => RegionIdentifier.Forest,
        MapIdentifier.EasternEntrance2            => RegionIdentifier.Forest,
        MapIdentifier.EasternForest1              => RegionIdentifier.Forest,
        MapIdentifier.EasternForest2              => RegionIdentifier.Forest,
        MapIdentifier.EasternForest3              => RegionIdentifier.Forest,
        MapIdentifier.EasternForest4              => RegionIdentifier.Forest,
        MapIdentifier.EasternCaveEntrance         => RegionIdentifier.Forest,
        MapIdentifier.WesternEntrance1            => RegionIdentifier.Forest,
        MapIdentifier.WesternForest1              => RegionIdentifier.Forest,
        MapIdentifier.WesternForest2              => RegionIdentifier.Forest,
        MapIdentifier.WesternForest3              => RegionIdentifier.Forest,
        MapIdentifier.WesternCaveEntrance         => RegionIdentifier.Forest,
        MapIdentifier.ToadPond                    => RegionIdentifier.Forest,
        MapIdentifier.FoxDen                      => RegionIdentifier.Forest,
        MapIdentifier.BoarBeach                   => RegionIdentifier.Forest,
        MapIdentifier.HiddenSapForest             => RegionIdentifier.Forest,
        MapIdentifier.CaveInterior1               => RegionIdentifier.Cave,
        MapIdentifier.CaveInterior2               => RegionIdentifier.Cave,
        MapIdentifier.DeepCaveInterior1           => RegionIdentifier.Cave,
        MapIdentifier.DeepCaveInterior2           => RegionIdentifier.Cave,
        MapIdentifier.DeepCaveHideout             => RegionIdentifier.Cave,
        MapIdentifier.ColdCaveInterior            => RegionIdentifier.Cave,
        MapIdentifier.CaveMineEntrance            => RegionIdentifier.CaveDungeon,
        MapIdentifier.CaveMine1                   => RegionIdentifier.CaveDungeon,
        MapIdentifier.CaveMine2                   => RegionIdentifier.CaveDungeon,
        MapIdentifier.CaveMine3                   => RegionIdentifier.CaveDungeon,
        MapIdentifier.CaveMine4                   => RegionIdentifier.CaveDungeon,
        MapIdentifier.ColdCaveExterior            => RegionIdentifier.Mountain,
        MapIdentifier.SnowyCliff1                 => RegionIdentifier.Mountain,
        MapIdentifier.SnowyCliff2                 => RegionIdentifier.Mountain,
        MapIdentifier.SnowyCliff3                 => RegionIdentifier.Mountain,
        MapIdentifier.IcyPath1                    => RegionIdentifier.Mountain,
        MapIdentifier.IcyPath2                    => RegionIdentifier.Mountain,
        MapIdentifier.IcyPath3                    => RegionIdentifier.Mountain,
        MapIdentifier.MountainBaseCamp            => RegionIdentifier.Mountain,
        _                                         => RegionIdentifier.Unknown
    };
  }

  // Returns the base camp of the region the given map belongs to
  public static MapIdentifier GetRespawnMapByActiveMap(MapIdentifier mapIdentifier)
  {
    // Two lookups are chained: map to region, then region to respawn map. Cave and CaveDungeon
    // share DeepCaveHideout rather than having a base camp of their own. Secret and Unknown have
    // no arm and fall to the default. For example, PlayerHouse gives Secret, which gives
    // ForestBaseCamp. The same default catches a map missing from the region switch, so the player
    // never gets a respawn value of null or Unknown.
    return GetRegionIdentifierByMapIdentifier(mapIdentifier) switch
    {
        RegionIdentifier.Hub                      => MapIdentifier.Hub,
        RegionIdentifier.Forest                   => MapIdentifier.ForestBaseCamp,
        RegionIdentifier.Cave                     => MapIdentifier.DeepCaveHideout,
        RegionIdentifier.CaveDungeon              => MapIdentifier.DeepCaveHideout,
        RegionIdentifier.Mountain                 => MapIdentifier.MountainBaseCamp,
        _                                         => MapIdentifier.ForestBaseCamp
    };
  }

  /// <summary>
  /// Builds the name of the scene node that stands for a portal, so lookups by name must match
  /// nodes named this way.
  /// </summary>
  public static string GetPortalNodeName(PortalIdentifier portalIdentifier)
  {
    // Enum ToString gives the member name, so a member called Left would yield "portal_Left".
    // Renaming an enum member therefore breaks the match with existing scene nodes. A value that
    // is not a defined member formats as its number, such as "portal_7".
    return $"portal_{portalIdentifier.ToString()}";
  }

  /// <summary>
  /// Marks maps that use platforming; only HiddenSapForest returns true, and every other map,
  /// including unknown identifiers, gets false.
  /// </summary>
  public static bool IsPlatforming(MapIdentifier mapIdentifier)
  {
    return mapIdentifier == MapIdentifier.HiddenSapForest;
  }

  /// <summary>
  /// Reports how a map is instanced. WesternForest3 is the only map marked Party; every other
  /// identifier, listed or not, falls to None.
  /// </summary>
  public static MapInstanceType GetMapInstanceType(MapIdentifier mapIdentifier)
  {
    return mapIdentifier switch
    {
        MapIdentifier.WesternForest3 => MapInstanceType.Party,
        _ => MapInstanceType.None,
    };
  }
}
