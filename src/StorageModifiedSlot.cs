/*
 * Serializable pair of an item and the storage slot index it fills.
 */
using MemoryPack;
[MemoryPackable]
public partial struct StorageModifiedSlot
{
    public required Item Item;
    public required int SlotIndex;
}
