/*
 * Describes a level-1 top as a record struct of constant expression-bodied properties for
 * IEquipmentAttributes. It has no instance fields, so any two instances compare equal. Among its
 * stat pairs only defense is nonzero.
 */
using System.Collections.Generic;

public record struct BasicClothShirtAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Top;
    public int RequiredLevel => 1;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// This list is read from EquipmentData on every access rather than stored, so the struct
    /// itself holds no list.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    /// <summary>
    /// Both defense bounds are 5, so this pair allows only the value 5.
    /// </summary>
    public int MinDefense => 5;
    public int MaxDefense => 5;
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
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
