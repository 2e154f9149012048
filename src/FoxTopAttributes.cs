/*
 * Declares the stats of a level 7 top item as constants on a record struct with no fields. Because
 * record struct equality compares instance fields and there are none, any two instances compare
 * equal. The item has one slot, fixed Critical Chance and Defense, and a ranged Wisdom.
 */
using System.Collections.Generic;
using static System.Math;

public record struct FoxTopAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Top;
    public int RequiredLevel => 7;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    /// <summary>
    /// The float literal 10.0f converts implicitly to double. Since 10.0 is exactly representable,
    /// both critical chance bounds are exactly 10.0.
    /// </summary>
    public double MinCriticalChance => 10.0f;
    public double MaxCriticalChance => 10.0f;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 15;
    public int MaxDefense => 15;
    public int MinDexterity => 0;
    public int MaxDexterity => 0;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 0;
    public int MaxWillpower => 0;
    /// <summary>
    /// Wisdom is the only stat pair here whose bounds differ, running from 2 to 4.
    /// </summary>
    public int MinWisdom => 2;
    public int MaxWisdom => 4;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
