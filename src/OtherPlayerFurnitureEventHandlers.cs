/*
 * Callback signatures for furniture items added or removed under a string identifier.
 */
using Godot;
using MessagePack;

public delegate void OtherPlayerFurnitureItemAddedEventHandler(string uniqueIdentifier, FurnitureItem furnitureItem);
/// <summary>
/// Removal passes only the identifier, not the item.
/// </summary>
public delegate void OtherPlayerFurnitureItemRemovedEventHandler(string uniqueIdentifier);
