/*
 * Describes a level 3 ring as fixed values behind IEquipmentAttributes. It has one slot drawn from
 * the ring enhancement list and a minimum-to-maximum bound for each stat.
 */
using System.Collections.Generic;

/// <summary>
/// This record struct has no instance fields, so any two values compare equal and
/// default(FlexiRingAttributes) reports the same numbers.
/// </summary>
public record struct FlexiRingAttributes : IEquipmentAttributes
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

    public int MaxDexterity => 0;

    public int MinLife => 5;

    /// <summary>
    /// The life bounds are equal, so the range holds the single value 5.
    /// </summary>
    public int MaxLife => 5;

    public int MinMana => 0;

    public int MaxMana => 15;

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
