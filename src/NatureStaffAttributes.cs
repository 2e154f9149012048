/*
 * Describes a level-five staff weapon as constant stat data for IEquipmentAttributes. Each Min/Max
 * pair bounds one stat, and with no fields the record struct holds no instance state.
 */
using System.Collections.Generic;


public record struct NatureStaffAttributes : IEquipmentAttributes
{
    #region EquipmentData
    public EquipmentType EquipmentType => EquipmentType.Weapon;
    public int RequiredLevel => 5;
    #endregion

    #region StatBonuses
    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    /// <summary>
    /// Reads the list from EquipmentData instead of building one here, unlike the basic staff's
    /// single fixed Wisdom slot.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.StaffEnhancementAttributes;

    public int MinAttack => 4;
    public int MaxAttack => 6;
    public double MinCriticalChance => 3;
    public double MaxCriticalChance => 8;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 0;
    public int MaxDefense => 0;
    public int MinDexterity => 1;
    public int MaxDexterity => 3;
    public int MinLife => 2;
    public int MaxLife => 5;
    public int MinMana => 2;
    public int MaxMana => 5;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 3;
    public int MinWisdom => 1;
    public int MaxWisdom => 3;
    /// <summary>
    /// None with both bonus bounds at zero marks no bonus effect; the widow staff instead pairs
    /// SlowResistance with 50 to 75.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;

    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
    #endregion
}
