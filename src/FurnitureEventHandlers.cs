/*
 * Furniture event delegates: a failed placement and a confirmed removal, both keyed by unique
 * identifier, and loading of all items keyed the same way.
 */
using System.Collections.Generic;

public delegate void FurnitureItemPlacementFailedEventHandler(string uniqueIdentifier);

public delegate void FurnitureItemRemovalConfirmedEventHandler(string uniqueIdentifier, bool success);

public delegate void FurnitureItemsLoadedEventHandler(Dictionary<string, FurnitureItem> furnitureItems);
