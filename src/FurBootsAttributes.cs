/*
 * Describes level-20 shoes as constant properties on a field-free record struct. Unlike the cloth
 * items, several of its pairs have distinct bounds, giving ranges such as defense 20 to 25 and
 * willpower 2 to 4.
 */
using System.Collections.Generic;

public record struct FurBootsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Shoes;
    public int RequiredLevel => 20;
    /// <summary>
    /// Slot count spans 2 to 3, which makes this the only item here whose slot bounds differ.
    /// </summary>
    public int MinSlotCount => 2;
    public int MaxSlotCount => 3;
    public List<StatModifier> SlotAttributes => EquipmentData.ShoeEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 20;
    public int MaxDefense => 25;
    public int MinDexterity => 0;
    public int MaxDexterity => 0;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 2;
    public int MaxWillpower => 4;
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    /// <summary>
    /// The bonus effect is StatModifier.None and both of its value bounds are 0, the same as on
    /// every item here.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
