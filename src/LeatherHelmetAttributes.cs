/*
 * Describes level 10 headwear as fixed values behind IEquipmentAttributes: exactly two slots from
 * the headwear enhancement list, defense between 10 and 15, and zero-to-one bounds for dexterity,
 * willpower and wisdom.
 */
using System.Collections.Generic;

public record struct LeatherHelmetAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Headwear;

    public int RequiredLevel => 10;
    
    /// <summary>
    /// The minimum and maximum slot counts match, so the count is fixed at 2 rather than being a
    /// range.
    /// </summary>
    public int MinSlotCount => 2;

    public int MaxSlotCount => 2;
    
    public List<StatModifier> SlotAttributes => EquipmentData.HeadwearEnhancementAttributes;
    
    public int MinAttack => 0;
    
    public int MaxAttack => 0;

    public double MinCriticalChance => 0;

    public double MaxCriticalChance => 0;

    public double MinDamageReductionIgnore => 0;

    public double MaxDamageReductionIgnore => 0;
    
    public int MinDefense => 10;

    public int MaxDefense => 15;
    
    public int MinDexterity => 0;

    public int MaxDexterity => 1;

    public int MinLife => 0;

    public int MaxLife => 0;

    public int MinMana => 0;

    public int MaxMana => 0;

    public int MinMovementSpeed => 0;

    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;

    public int MaxWillpower => 1;

    public int MinWisdom => 0;

    public int MaxWisdom => 1;

    /// <summary>
    /// No bonus effect: StatModifier.None with both bonus value bounds at 0.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;

    public double MinBonusEffectValue => 0;

    public double MaxBonusEffectValue => 0;
}
