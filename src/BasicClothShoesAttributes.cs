/*
 * Describes level-1 shoes with the same field-free record struct shape of constant properties as
 * the other attribute sets. Its only nonzero stat pairs are defense at 3 and movement speed at 1,
 * and each pair has matching bounds.
 */
using System.Collections.Generic;

public record struct BasicClothShoesAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Shoes;
    public int RequiredLevel => 1;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// This is the same EquipmentData member that every shoe entry here uses, and it is read again
    /// on each access.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.ShoeEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 3;
    public int MaxDefense => 3;
    public int MinDexterity => 0;
    public int MaxDexterity => 0;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    /// <summary>
    /// Movement speed is fixed at 1, while the other shoes here have either 0 or a range of 2 to 3.
    /// </summary>
    public int MinMovementSpeed => 1;
    public int MaxMovementSpeed => 1;
    public int MinWillpower => 0;
    public int MaxWillpower => 0;
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
