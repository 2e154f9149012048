using Godot;
using Godot.Collections;

//--------------------------------------
// SKY LAYER - sky scenes are loaded dynamically from code here; they aren't preexisting on map scenes
//-------------------------------------

// Handle loading and spawning sky backgrounds:
public partial class SkyLayer : CanvasLayer
{
    /// <summary>
    /// Called in Game.cs - OnGameManagerMapSwitched(), when map is changed (player transitions to different map) to spawn a new map-specific sky.
    /// </summary>
    public void ProcessNewMap(MapIdentifier mapIdentifier)
    {
        // The region is looked up for every map, even though the map cases below ignore it and use
        // it only in the default branch.
        var regionIdentifier = MapData.GetRegionIdentifierByMapIdentifier(mapIdentifier);
        // Only the first child is freed, so this layer expects at most one sky child at a time.
        // QueueFree removes the old sky at the end of the frame, so the old and new skies overlap
        // for the rest of this frame.
        if (GetChildCount() > 0) GetChild(0).QueueFree();
        AddChild(GetSkyScene(mapIdentifier, regionIdentifier).Instantiate());
    }

    // Retrieve sky scene based on region for the new map:
    private static PackedScene GetSkyScene(MapIdentifier mapIdentifier, RegionIdentifier regionIdentifier)
    {
        // Map-specific cases are checked before the region, so a listed map keeps its own sky even
        // if its region would pick a different one.
        switch (mapIdentifier)
        {
            // Forest 3 maps (occassionally light sky) have similar assets as Forest 1 biome; they have a transparent dark sky (unlike Forest 2 maps):
            case MapIdentifier.EasternForest1:
            case MapIdentifier.EasternForest2:
            case MapIdentifier.EasternForest3:
            case MapIdentifier.EasternForest4:
            case MapIdentifier.EasternCaveEntrance:
            case MapIdentifier.FoxDen:
                return ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/forest_3_sky.tscn");
            
            // Forest 2 maps have similar assets as Forest 2 biome; they have a transparent light sky instead of cave-like opaque darkness seen in Forest 1 and 3 maps:
            case MapIdentifier.WesternEntrance1:
            case MapIdentifier.WesternForest1:
            case MapIdentifier.WesternForest2:
            case MapIdentifier.WesternForest3:
            case MapIdentifier.WesternCaveEntrance:
            case MapIdentifier.ToadPond:
            case MapIdentifier.BoarBeach:
                return ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/forest_2_sky.tscn");
            
            // Otherwise defer to region sky scenes:
            default:
                // An unknown or newly added region falls back to the forest_1 sky instead of
                // failing, so a missing entry shows the wrong sky rather than no sky.
                return regionIdentifier switch
                {
                    RegionIdentifier.Hub => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/hub_sky.tscn"),
                    RegionIdentifier.Forest => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/forest_1_sky.tscn"),
                    RegionIdentifier.Cave => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/cave_sky.tscn"),
                    RegionIdentifier.CaveDungeon => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/cave_dungeon_sky.tscn"),
                    RegionIdentifier.Mountain => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/mountain_sky.tscn"),
                    _ => ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/skies/forest_1_sky.tscn"),
                };
        }
    }
}
