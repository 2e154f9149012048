/*
 * Defines a level 6 top item as a record struct that implements IEquipmentAttributes. Every stat
 * is a constant Min/Max pair exposed through an expression-bodied property, so nothing is stored
 * and each read returns the same value.
 */
using System.Collections.Generic;

public record struct BatWingsTopAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Top;
    public int RequiredLevel => 6;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// This reads EquipmentData.TopEnhancementAttributes on every access, the same expression every
    /// top item here uses for its slot attributes.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    /// <summary>
    /// Defense has equal bounds of 5. Dexterity, Willpower and Wisdom each span 0 to 1, and
    /// Movement Speed spans 3 to 4.
    /// </summary>
    public int MinDefense => 5;
    public int MaxDefense => 5;
    public int MinDexterity => 0;
    public int MaxDexterity => 1;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 3;
    public int MaxMovementSpeed => 4;
    public int MinWillpower => 0;
    public int MaxWillpower => 1;
    public int MinWisdom => 0;
    public int MaxWisdom => 1;
    /// <summary>
    /// There is no bonus effect: the modifier is StatModifier.None and both value bounds are 0.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
