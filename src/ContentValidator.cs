/*
 * Walks every value of three identifier enums and asks the display handlers for each value's
 * label. The placeholder value of each enum is skipped. A value whose label comes back null or
 * empty is collected into a list for its kind. Each non-empty list is printed to the Godot output
 * and makes the result false. The three checks run in sequence without stopping early, so one call
 * reports every gap of every kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

public static class ContentValidator // this class currently checks implementation of all item, map and region labels
{
    /// <summary>
    /// Returns true only when every checked item, map and region value has a non-empty label;
    /// callers see which values failed only through the printed lines.
    /// </summary>
    public static bool ValidateData()
    {
        bool successfulVerification = true;

        // ITEM LABELS
        ItemIdentifier[] allItemIdentifiers = (from i in (ItemIdentifier[])Enum.GetValues(typeof(ItemIdentifier))
                                               where i != ItemIdentifier.None
                                               select i).ToArray();
        // The item query is turned into an array while the map and region queries stay lazy; each
        // is enumerated once, so both forms give the same result.
        List<ItemIdentifier> nonImplementedItems = [];
        foreach(ItemIdentifier itemIdentifier in allItemIdentifiers)
        {
            // Each item is checked once, with CosmeticColor.None as the color argument.
            string itemLabel = ItemDisplayHandler.GetItemLabel(itemIdentifier, CosmeticColor.None);
            if(string.IsNullOrEmpty(itemLabel))
            {
                nonImplementedItems.Add(itemIdentifier);
            }
        }
        if(nonImplementedItems.Count > 0)
        {
            // string.Join formats the enum values by name, so two missing items print as one line
            // such as "Unimplemented item labels: A, B".
            Godot.GD.Print("Unimplemented item labels: " + string.Join(", ", nonImplementedItems));
            // The flag is set instead of returning so that the map and region checks still run and
            // print their own gaps.
            successfulVerification = false;
        }

        // MAP LABELS
        List<MapIdentifier> nonImplementedMaps = [];
        IEnumerable<MapIdentifier> allMapIdentifiers = from i in (MapIdentifier[])Enum.GetValues(typeof(MapIdentifier))
                                                       where i != MapIdentifier.None
                                                       select i;
        foreach(MapIdentifier mapIdentifier in allMapIdentifiers)
        {
            string mapLabel = MapDisplayHandler.GetMapNameByIdentifier(mapIdentifier, null);
            if(string.IsNullOrEmpty(mapLabel))
            {
                nonImplementedMaps.Add(mapIdentifier);
            }
        }
        if(nonImplementedMaps.Count > 0)
        {
            Godot.GD.Print("Unimplemented map labels: " + string.Join(", ", nonImplementedMaps));
            successfulVerification = false;
        }

        // REGIONS
        List<RegionIdentifier> nonImplementedRegions = [];
        // Regions skip Unknown rather than None as their placeholder value.
        IEnumerable<RegionIdentifier> allRegionIdentifiers = from i in (RegionIdentifier[])Enum.GetValues(typeof(RegionIdentifier))
                                                             where i != RegionIdentifier.Unknown
                                                             select i;
        foreach(RegionIdentifier regionIdentifier in allRegionIdentifiers)
        {
            string regionLabel = MapDisplayHandler.GetRegionNameByRegionIdentifier(regionIdentifier);
            if(string.IsNullOrEmpty(regionLabel))
            {
                nonImplementedRegions.Add(regionIdentifier);
            }
        }
        if(nonImplementedRegions.Count > 0)
        {
            Godot.GD.Print("Unimplemented region labels: " + string.Join(", ", nonImplementedRegions));
            successfulVerification = false;
        }

        // A single missing label of any kind makes this false.
        return successfulVerification;
    }
}
