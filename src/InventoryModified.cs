/*
 * Describes changes to the consumables and cosmetics inventories as arrays of slot entries, each
 * pairing an item with its slot index; only the slot structs are MemoryPack-serializable.
 */
using MemoryPack;
using Godot;


public delegate void ConsumablesInventoryModifiedEventHandler(ConsumablesInventoryModifiedEventArgs args);

public struct ConsumablesInventoryModifiedEventArgs
{
    /// <summary>
    /// Being required, every initializer must set Slots, though nothing here forbids an empty
    /// array.
    /// </summary>
    public required ConsumablesInventoryModifiedSlot[] Slots;
}

[MemoryPackable]
public partial struct ConsumablesInventoryModifiedSlot
{
    required public ConsumableItem ConsumableItem;
    required public int SlotIndex;
}

public delegate void CosmeticsInventoryModifiedEventHandler(CosmeticsInventoryModifiedEventArgs args);

public struct CosmeticsInventoryModifiedEventArgs
{
    /// <summary>
    /// Same required rule as the consumables arguments.
    /// </summary>
    public required CosmeticsInventoryModifiedSlot[] Slots;
}

[MemoryPackable]
public partial struct CosmeticsInventoryModifiedSlot
{
    required public CosmeticItem CosmeticItem;
    required public int SlotIndex;
}
