/*
 * Describes a level 5 ring behind IEquipmentAttributes, with one slot from the ring enhancement
 * list and wider stat bounds than the other ring, adding attack and dexterity.
 */
using System.Collections.Generic;

public record struct GoldRingAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Ring;
    public int RequiredLevel => 5;
    public int MinSlotCount => 1;

    public int MaxSlotCount => 1;

    /// <summary>
    /// Reads EquipmentData on each access rather than holding its own list, so both ring types name
    /// the same source of slot choices.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.RingEnhancementAttributes;

    public int MinAttack => 0;

    public int MaxAttack => 1;

    public double MinCriticalChance => 0;

    public double MaxCriticalChance => 0;

    public double MinDamageReductionIgnore => 0;

    public double MaxDamageReductionIgnore => 0;

    public int MinDefense => 2;

    public int MaxDefense => 5;

    public int MinDexterity => 0;

    public int MaxDexterity => 2;

    public int MinLife => 2;

    public int MaxLife => 8;

    public int MinMana => 2;

    public int MaxMana => 8;

    public int MinMovementSpeed => 0;

    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;

    public int MaxWillpower => 2;

    public int MinWisdom => 0;

    public int MaxWisdom => 2;

    /// <summary>
    /// Pairs StatModifier.None with bonus value bounds of 0 and 0.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;

    public double MinBonusEffectValue => 0;

    public double MaxBonusEffectValue => 0;
}
