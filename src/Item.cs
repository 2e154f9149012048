using MemoryPack;

/// <summary>
/// Represents an item in the game. This is an abstract structure
/// that can be inherited to create a consumable, equippable, cosmetic,
/// or miscellaneous item.
/// <br/><br/>
/// To add a new item:
/// <br/><br/>
/// 1. Add the implementation of the item.
/// <br/><br/>
/// 2. Add the implementation to the union attribute of this class.
/// </summary>
[MemoryPackable]
[MemoryPackUnion(0, typeof(ConsumableItem))]
[MemoryPackUnion(1, typeof(EquipmentItem))]
[MemoryPackUnion(2, typeof(CosmeticItem))]
[MemoryPackUnion(3, typeof(MiscellaneousItem))]
public abstract partial class Item
{
    /// <summary>
    /// The unique identifier for this item.
    /// </summary>
    public ItemIdentifier Identifier;

    /// <summary>
    /// Toggle this to make the item indestructible.
    /// </summary>
    public bool IsIndestructible;
}
