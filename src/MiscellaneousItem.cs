/*
 * Defines a MemoryPack-serializable stackable item carrying an identifier, an indestructible flag
 * and a quantity.
 */
using MemoryPack;

[MemoryPackable]
public partial class MiscellaneousItem : Item, IStackable
{
    public MiscellaneousItem(ItemIdentifier identifier, bool isIndestructible, int quantity)
    {
        Identifier = identifier;
        IsIndestructible = isIndestructible;
        Quantity = quantity;
    }

    /// <summary>
    /// Public setter lets the stack count change after construction.
    /// </summary>
    public int Quantity { get; set; }
}
