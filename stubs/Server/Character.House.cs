// Stand-in for the game server: a character's house, kept in memory.
using System.Collections.Generic;

namespace Server;

public sealed partial class Character
{
    /// <summary>The furniture placed in the house, by the unique identifier of its item.</summary>
    public readonly Dictionary<string, FurnitureItem> Furniture = new();

    /// <summary>The items the placed furniture came from, given back when it is picked up.</summary>
    public readonly Dictionary<string, CosmeticItem> FurnitureItems = new();
}
