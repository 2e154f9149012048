/*
 * Describes a level-twenty staff weapon as constant stat data for IEquipmentAttributes. Among the
 * staffs shown, it alone has nonzero damage reduction ignore and a bonus effect.
 */
using System.Collections.Generic;


public record struct WidowStaffAttributes : IEquipmentAttributes
{
    #region EquipmentData
    public EquipmentType EquipmentType => EquipmentType.Weapon;
    public int RequiredLevel => 20;
    #endregion

    #region StatBonuses
    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    public List<StatModifier> SlotAttributes => EquipmentData.StaffEnhancementAttributes;

    public int MinAttack => 8;
    public int MaxAttack => 10;
    public double MinCriticalChance => 5;
    public double MaxCriticalChance => 10;
    /// <summary>
    /// Among the staffs, these bounds are nonzero only here: 5 to 10, where the basic and nature
    /// staffs have 0 to 0.
    /// </summary>
    public double MinDamageReductionIgnore => 5;
    public double MaxDamageReductionIgnore => 10;
    public int MinDefense => 0;
    public int MaxDefense => 0;
    public int MinDexterity => 1;
    public int MaxDexterity => 3;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 3;
    public int MinWisdom => 1;
    public int MaxWisdom => 3;
    public StatModifier BonusEffect => StatModifier.SlowResistance;

    /// <summary>
    /// These bounds, 50 to 75, are the range for the SlowResistance effect named just above; the
    /// lower staffs pair None with 0 to 0.
    /// </summary>
    public double MinBonusEffectValue => 50;
    public double MaxBonusEffectValue => 75;
    #endregion
}
