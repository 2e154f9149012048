/*
 * Five fixed stat tables for ring equipment, each exposed through the IEquipmentAttributes
 * members. Every value is an expression-bodied property with no backing field, so each read
 * returns the same constant or shared list. Most stats come as Min/Max pairs that bound a range.
 * All five types allow exactly one slot, draw slot options from
 * EquipmentData.RingEnhancementAttributes, and share the same list of members, so they differ only
 * in the numbers and in the bonus effect.
 */
using System.Collections.Generic;

/// <summary>
/// Requires level 9, the highest of these rings. It is the only one whose movement speed can exceed
/// zero (0 to 3). It also gives critical chance 3 to 5 but has no bonus effect.
/// </summary>
public record struct HopRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 9;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// Each read returns whatever EquipmentData.RingEnhancementAttributes holds. All five ring
    /// types read the same source, so changing it changes the slot options for every ring here.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 3;
    public double MaxCriticalChance => 5;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 0;
    public int MaxDefense => 3;
    public int MinDexterity => 1;
    public int MaxDexterity => 2;
    public int MinLife => 0;
    public int MaxLife => 8;
    public int MinMana => 0;
    public int MaxMana => 8;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 3;
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 1;
    public int MaxWisdom => 2;
    /// <summary>
    /// StatModifier.None is paired with a 0 to 0 bonus value range. Only the rings that name a real
    /// effect give these two bounds nonzero values.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Level 3 ring whose main stat is defense 2 to 5. Every other stat is at most 1 or 5, and it has
/// no critical chance, movement speed or bonus effect.
/// </summary>
public record struct IronRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 3;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 2;
    public int MaxDefense => 5;
    public int MinDexterity => 0;
    public int MaxDexterity => 1;
    public int MinLife => 0;
    public int MaxLife => 5;
    public int MinMana => 0;
    public int MaxMana => 5;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 0;
    public int MaxWillpower => 1;
    public int MinWisdom => 0;
    public int MaxWisdom => 1;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Level 3 ring that trades movement for a high defense range of 10 to 20.
/// </summary>
public record struct ShellRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 3;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 10;
    public int MaxDefense => 20;
    public int MinDexterity => 0;
    public int MaxDexterity => 1;
    /// <summary>
    /// Min and Max are equal, so life is always exactly 5 rather than a range.
    /// </summary>
    public int MinLife => 5;
    public int MaxLife => 5;
    public int MinMana => 0;
    public int MaxMana => 5;
    /// <summary>
    /// Both bounds are -1, so this ring carries a fixed movement speed penalty of one instead of a
    /// bonus.
    /// </summary>
    public int MinMovementSpeed => -1;
    public int MaxMovementSpeed => -1;
    public int MinWillpower => 0;
    public int MaxWillpower => 1;
    public int MinWisdom => 0;
    public int MaxWisdom => 1;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Level 8 ring matching the Warmth ring except that it has no critical chance. Its bonus effect is
/// HurtTriggerGasCloud instead.
/// </summary>
public record struct SkunkAuraRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 8;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 0;
    public int MaxDefense => 3;
    public int MinDexterity => 1;
    public int MaxDexterity => 2;
    public int MinLife => 0;
    public int MaxLife => 8;
    public int MinMana => 0;
    public int MaxMana => 8;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 1;
    public int MaxWisdom => 2;
    public StatModifier BonusEffect => StatModifier.HurtTriggerGasCloud;
    /// <summary>
    /// The bonus value range is 5 to 10 for the effect named above.
    /// </summary>
    public double MinBonusEffectValue => 5;
    public double MaxBonusEffectValue => 10;
}

/// <summary>
/// Level 8 ring with the same base ranges as the Hop ring except movement speed, which is fixed at
/// 0 here. It adds FreezeResistance as a bonus effect.
/// </summary>
public record struct WarmthRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 8;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 3;
    public double MaxCriticalChance => 5;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 0;
    public int MaxDefense => 3;
    public int MinDexterity => 1;
    public int MaxDexterity => 2;
    public int MinLife => 0;
    public int MaxLife => 8;
    public int MinMana => 0;
    public int MaxMana => 8;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 1;
    public int MaxWisdom => 2;
    public StatModifier BonusEffect => StatModifier.FreezeResistance;
    /// <summary>
    /// FreezeResistance value ranges from 10 to 20, double the bounds of the gas cloud ring's
    /// bonus.
    /// </summary>
    public double MinBonusEffectValue => 10;
    public double MaxBonusEffectValue => 20;
}
