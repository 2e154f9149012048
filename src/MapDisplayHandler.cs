/*
 * Turns map-related identifiers into presentation data: portal animation frames per region, new
 * scene nodes for dynamic map objects, display names for maps, regions and dungeons, and each
 * map's brightness and lighting preset. Every method is a stateless switch. Resources load through
 * Godot's ResourceLoader with CacheMode.Reuse, so repeated calls share one loaded resource, while
 * the scene-returning methods still create a new node on each call. Unknown identifiers fall back
 * instead of throwing: forest portal frames, null for scenes and weather, an empty string for
 * names, Full brightness and no lighting.
 */
using Godot;

public static class MapDisplayHandler 
{
    /// <summary>
    /// Cave and CaveDungeon share the cave frames. Forest and every region without its own arm,
    /// such as Hub or Secret, get the forest frames, so the switch always picks a path.
    /// </summary>
    public static SpriteFrames GetPortalSpriteFrames(RegionIdentifier regionIdentifier)
    {
        return regionIdentifier switch
        {
            RegionIdentifier.Forest => ResourceLoader.Load<SpriteFrames>("res://assets/portals/portal_forest.tres", cacheMode: ResourceLoader.CacheMode.Reuse),
            RegionIdentifier.Cave or RegionIdentifier.CaveDungeon => ResourceLoader.Load<SpriteFrames>("res://assets/portals/portal_cave.tres", cacheMode: ResourceLoader.CacheMode.Reuse),
            RegionIdentifier.Mountain => ResourceLoader.Load<SpriteFrames>("res://assets/portals/portal_mountain.tres", cacheMode: ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<SpriteFrames>("res://assets/portals/portal_forest.tres", cacheMode: ResourceLoader.CacheMode.Reuse),
        };
    }
    
    /// <summary>
    /// Each call instantiates a new node from the cached PackedScene. The caller receives a node
    /// that is not yet in the scene tree and must add it to the tree or free it. The generic
    /// argument to Instantiate casts the scene's root to that type, and the return type widens it
    /// back to Node2D, so each listed scene root must derive from Node2D.
    /// </summary>
    public static Node2D GetClientScene(DynamicSceneIdentifier identifier)
    {
        switch (identifier)
        {
            case DynamicSceneIdentifier.House:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/house/house.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<House>();
            case DynamicSceneIdentifier.CampFire:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/light_sources/camp_fire/camp_fire.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<AnimatedSprite2D>();
            case DynamicSceneIdentifier.Mannequin:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/mannequin/mannequin.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<Mannequin>();
            case DynamicSceneIdentifier.FurnitureDisplay:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/furniture_display/furniture_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<Sprite2D>();
            case DynamicSceneIdentifier.DungeonTrapDoor:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/dungeon_trap_door_sprite/dungeon_trap_door_sprite.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<DungeonTrapDoorSprite>();
            case DynamicSceneIdentifier.ReactiveAnimatedSpriteArea:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/reactive_animated_sprite_area/reactive_animated_sprite_area.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<ReactiveAnimatedSpriteArea>();
            case DynamicSceneIdentifier.WaterDropletSpawner:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/water_droplet_spawner/water_droplet_spawner.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<WaterDropletSpawner>();
            case DynamicSceneIdentifier.MagicTree:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/magic_tree_particles/magic_tree_particles.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<GpuParticles2D>();
            case DynamicSceneIdentifier.ManaArtifact:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/mana_artifact/mana_artifact.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<AnimatedSprite2D>();
            case DynamicSceneIdentifier.BounceFlower:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/moving_platforms/bounce_flower/bounce_flower.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<Area2D>();
            case DynamicSceneIdentifier.HoverFlower:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/moving_platforms/hover_flower/hover_flower.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<PathFollow2D>();
        }

        // Reached for any identifier without a case above; no scene is loaded, and callers need to
        // check for null before adding the result to the tree.
        return null;
    }
    
    /// <summary>
    /// ownerName matters only for PlayerHouse. Null or empty gives "Home"; otherwise the result is
    /// the possessive form, so "Owner" gives "Owner's Home". Several names are built from
    /// EnemyDisplayHandler.GetEnemyName, so changing an enemy's name there also changes these map
    /// names; WesternForest1 and BoarBeach both start with the Boar name. Unlisted identifiers give
    /// an empty string.
    /// </summary>
    public static string GetMapNameByIdentifier(MapIdentifier mapIdentifier, string ownerName = null)
    {
        switch (mapIdentifier)
        {
            case MapIdentifier.Hub:
                return "Hub";
            case MapIdentifier.PlayerHouse:
                return string.IsNullOrEmpty(ownerName) ? "Home" : $"{ownerName}'s Home";
            case MapIdentifier.AnUnfamiliarPlace:
                return "An Unfamiliar Place";
            case MapIdentifier.ForestBaseCamp:
                return "Base Camp";
            case MapIdentifier.EasternEntrance1:
                return "Forest Lip";
            case MapIdentifier.EasternEntrance2:
                return "Mushroom Grove";
            case MapIdentifier.EasternForest1:
                return "Bright Woods";
            case MapIdentifier.EasternForest2:
                return "Deep Woods Pathway";
            case MapIdentifier.EasternForest3:
                return "Lost Ruins";
            case MapIdentifier.EasternForest4:
                return "Stag Flatlands";
            case MapIdentifier.EasternCaveEntrance:
                return "Fainting Vine Bridge";
            case MapIdentifier.WesternEntrance1:
                return "Conch Flats";
            case MapIdentifier.WesternForest1:
                return $"{EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Boar)} Stomping Grounds";
            case MapIdentifier.WesternForest2:
                return "Mossy Crossroads";
            case MapIdentifier.WesternForest3:
                return $"{EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.GrandBoar)}'s Lair";
            case MapIdentifier.WesternCaveEntrance:
                return "Clifftop Chasm";
            case MapIdentifier.ToadPond:
                return $"{EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Toad)} Pond";
            case MapIdentifier.FoxDen:
                return $"{EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Fox)} Den";
            case MapIdentifier.BoarBeach:
                return $"{EnemyDisplayHandler.GetEnemyName(EnemyIdentifier.Boar)} Beach";
            case MapIdentifier.HiddenSapForest:
                return "Hidden Sap Forest";
            case MapIdentifier.CaveInterior1:
                return "Cavern Maw";
            case MapIdentifier.CaveInterior2:
                return "Echoing Cavern";
            case MapIdentifier.DeepCaveInterior1:
                return "Crystal Hollow";
            case MapIdentifier.DeepCaveInterior2:
                return "Crystalline";
            case MapIdentifier.DeepCaveHideout:
                return "Deep Cave Hideout";
            case MapIdentifier.ColdCaveInterior:
                return "Frosted Depths";
            case MapIdentifier.CaveMineEntrance:
                return "Gathering Point";
            case MapIdentifier.CaveMine1:
                return "Level 1";
            case MapIdentifier.CaveMine2:
                return "Level 2";
            case MapIdentifier.CaveMine3:
                return "Level 3";
            case MapIdentifier.CaveMine4:
                return "Spinner's Web Snare";
            case MapIdentifier.ColdCaveExterior:
                return "Cold Cave Exterior";
            case MapIdentifier.SnowyCliff1:
                return "Snowdrift";
            case MapIdentifier.SnowyCliff2:
                return "Snowman Heights";
            case MapIdentifier.SnowyCliff3:
                return "Crumbling Cliffs";
            case MapIdentifier.IcyPath1:
                return "Frosted Flats";
            case MapIdentifier.IcyPath2:
                return "Icicle Spire";
            case MapIdentifier.IcyPath3:
                return "Glacial Ridge";
            case MapIdentifier.MountainBaseCamp:
                return "Mountain Base Camp";
            default:
                return string.Empty;
        } 
    }

    /// <summary>
    /// CaveDungeon's display name does not follow its identifier's wording. Unlisted regions return
    /// an empty string, which is the same result an invalid value gets.
    /// </summary>
    public static string GetRegionNameByRegionIdentifier(RegionIdentifier regionIdentifier)
    {
        switch (regionIdentifier)
        {
            case RegionIdentifier.Secret:
                return "Secret Region";
            case RegionIdentifier.Hub:
                return "Hub";
            case RegionIdentifier.Forest:
                return "Forest";
            case RegionIdentifier.Cave:
                return "Cave";
            case RegionIdentifier.CaveDungeon:
                return "Abandoned Mine";
            case RegionIdentifier.Mountain:
                return "Mountain";
            default:
                return string.Empty;
        } 
    }

    /// <summary>
    /// Only CaveMine has a name; every other dungeon identifier returns an empty string.
    /// </summary>
    public static string GetDungeonNameByDungeonIdentifier(DungeonIdentifier dungeonIdentifier)
    {
        switch (dungeonIdentifier)
        {
            case DungeonIdentifier.CaveMine:
                return "Cave Mine";
            default:
                return string.Empty;
        } 
    }

    /// <summary>
    /// Only the listed maps get a reduced level, in steps from Nine down to Four; for example,
    /// CaveMine3 returns Four. Every unlisted map returns Full, including the western forest,
    /// mountain, hub and house maps.
    /// </summary>
    public static WorldBrightnessLevel GetMapBrightness(MapIdentifier mapIdentifier)
    {
        switch (mapIdentifier)
        {
            case MapIdentifier.EasternForest3:
            case MapIdentifier.EasternForest4:
                return WorldBrightnessLevel.Nine;
            case MapIdentifier.EasternCaveEntrance:
                return WorldBrightnessLevel.Eight;
            case MapIdentifier.CaveInterior1:
            case MapIdentifier.CaveInterior2:
            case MapIdentifier.ColdCaveInterior:
                return WorldBrightnessLevel.Seven;
            case MapIdentifier.DeepCaveInterior1:
            case MapIdentifier.DeepCaveInterior2:
            case MapIdentifier.DeepCaveHideout:
            case MapIdentifier.CaveMineEntrance:
                return WorldBrightnessLevel.Six;
            case MapIdentifier.CaveMine1:
            case MapIdentifier.CaveMine2:
                return WorldBrightnessLevel.Five;
            case MapIdentifier.CaveMine3:
            case MapIdentifier.CaveMine4:
                return WorldBrightnessLevel.Four;
            default:
                return WorldBrightnessLevel.Full;
        }
    } 


    /// <summary>
    /// Only the forest-side maps listed here get a sunlight type; cave, mine, mountain, hub and
    /// house maps take the default None. This lookup is independent of GetMapBrightness, so
    /// EasternForest3 gets CoolSunlight here and also brightness level Nine there.
    /// </summary>
    public static WorldLightingType GetMapLighting(MapIdentifier mapIdentifier)
    {
        switch (mapIdentifier)
        {
            case MapIdentifier.AnUnfamiliarPlace:
            case MapIdentifier.ForestBaseCamp:
            case MapIdentifier.EasternEntrance1:
            case MapIdentifier.EasternEntrance2:
            case MapIdentifier.ToadPond:
                return WorldLightingType.WarmSunlight;
            case MapIdentifier.EasternForest1:
            case MapIdentifier.EasternForest2:
            case MapIdentifier.EasternForest3:
            case MapIdentifier.EasternForest4:
            case MapIdentifier.EasternCaveEntrance:
            case MapIdentifier.WesternEntrance1:
            case MapIdentifier.WesternForest1:
            case MapIdentifier.WesternForest2:
            case MapIdentifier.WesternForest3:
            case MapIdentifier.WesternCaveEntrance:
            case MapIdentifier.FoxDen:
            case MapIdentifier.BoarBeach:
            case MapIdentifier.HiddenSapForest:
                return WorldLightingType.CoolSunlight;
            default:
                return WorldLightingType.None;
        }
    } 

    /// <summary>
    /// Only FallingLeaves has a scene, and each call instantiates a new WeatherEffect node from the
    /// cached scene. Every other type returns null, so callers must handle the case where there is
    /// no effect.
    /// </summary>
    public static WeatherEffect GetWeatherEffect(WeatherEffectType type)
    {
        switch (type)
        {
            case WeatherEffectType.FallingLeaves:
                return ResourceLoader.Load<PackedScene>("res://entities/environment/weather_effect/falling_leaves.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<WeatherEffect>();
            default:
                return null;
        }
    }
}
