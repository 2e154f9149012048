/*
 * Declares plain value types that MemoryPack serializes as saved game state: enhancement slots,
 * changed inventory slots, dropped items, enemies, enemy lookup tables and placed furniture.
 * Positions are stored as separate X and Y floats.
 */
using MemoryPack;
using System.Collections.Generic;
using Godot;
using System;

[MemoryPackable]
public partial struct EnhancementSlot
{
    public StatModifier Attribute;
    public EnhancementGrade Grade;
    public double Value;
}

[MemoryPackable]
public partial struct EquipmentInventoryModifiedSlot
{
    /// <summary>
    /// Both fields are required, so every object initializer must set the item and the slot it
    /// occupies.
    /// </summary>
    public required EquipmentItem EquipmentItem;
    public required int SlotIndex;
}

[MemoryPackable]
public partial struct MiscellaneousInventoryModifiedSlot
{
    public required MiscellaneousItem MiscellaneousItem;
    public required int SlotIndex;
}

[MemoryPackable]
public partial struct ItemDropData
{
    public required ItemIdentifier ItemIdentifier;
    public required InventoryCategory InventoryCategory;
    /// <summary>
    /// The drop's position in the world is kept as two floats, X here and Y below.
    /// </summary>
    public required float PositionX;
    public required float PositionY;
    public required ulong UniqueDropIdentifier;
}

[MemoryPackable]
public partial struct EnemyProperties
{
    public required int EncodedEnemyData;
    public required int Life;
    public required float GlobalPositionX;
    public required float GlobalPositionY;
}
[MemoryPackable]
public partial struct EnemyLookupEntry
{
    public required ItemIdentifier[] ItemDropIdentifiers;
    /// <summary>
    /// This value is computed from SpiritBuffEffects and skipped by MemoryPack, so it is never
    /// stored; an entry whose array is empty is not summonable.
    /// </summary>
    [MemoryPackIgnore]
    public bool IsSummonable => SpiritBuffEffects.Length != 0;
    public required Dictionary<StatModifier, int>[] SpiritBuffEffects;
}
[MemoryPackable]
public partial struct EnemyStatLookupEntry
{
    public required int Level;
    public required int MaxLife;
}
[MemoryPackable]
public partial struct FurnitureItem
{
    public required CosmeticType CosmeticType;
    public required ItemIdentifier ItemIdentifier;
    public required bool IsIndestructible;
    public required float PositionX;
    public required float PositionY;
    public required bool Flipped;
    /// <summary>
    /// The order in which it was placed in the world.
    /// </summary>
    public required int PlacementOrder;
}
