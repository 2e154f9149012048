/*
 * Describes a level-one staff weapon as constant stat data for IEquipmentAttributes. Every member
 * is a computed value with no backing field, so the record struct holds no state and all its
 * instances compare equal. Each Min/Max pair here has equal bounds, so every stat has one value.
 */
using System.Collections.Generic;


public record struct BasicStaffAttributes : IEquipmentAttributes
{
    #region EquipmentData
    public EquipmentType EquipmentType => EquipmentType.Weapon;
    public int RequiredLevel => 1;
    #endregion

    #region StatBonuses
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// The collection expression builds a new one-item list on each read, so changes a caller makes
    /// to it are not seen on the next read.
    /// </summary>
    public List<StatModifier> SlotAttributes => [StatModifier.WisdomFixed];

    public int MinAttack => 3;
    public int MaxAttack => 3;
    public double MinCriticalChance => 5;
    public double MaxCriticalChance => 5;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 0;
    public int MaxDefense => 0;
    public int MinDexterity => 1;
    public int MaxDexterity => 1;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 1;
    public int MinWisdom => 1;
    public int MaxWisdom => 1;
    public StatModifier BonusEffect => StatModifier.None;

    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
    #endregion
}
