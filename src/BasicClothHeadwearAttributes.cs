/*
 * Describes a starting-level headwear item as a record struct whose expression-bodied getters
 * return constants through IEquipmentAttributes. The struct has no fields, so every instance holds
 * the same state and compares equal to every other.
 */
using System.Collections.Generic;

public record struct BasicClothHeadwearAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType { get => EquipmentType.Headwear; }
    /// <summary>
    /// Level 1 is the lowest requirement among the headwear types shown.
    /// </summary>
    public int RequiredLevel { get => 1; }
    /// <summary>
    /// The minimum and maximum slot counts are both 1, so the slot count has no spread.
    /// </summary>
    public int MinSlotCount { get => 1; }
    public int MaxSlotCount { get => 1; }
    /// <summary>
    /// This is read from EquipmentData on each access, and nothing is cached in the struct.
    /// </summary>
    public List<StatModifier> SlotAttributes { get => EquipmentData.HeadwearEnhancementAttributes; }
    public int MinAttack { get => 0; }
    public int MaxAttack { get => 0; }
    public double MinCriticalChance { get => 0.0; }
    public double MaxCriticalChance { get => 0.0; }
    public double MinDamageReductionIgnore { get => 0.0; }
    public double MaxDamageReductionIgnore { get => 0.0; }
    /// <summary>
    /// Defense is the only nonzero stat here, with both bounds at 5.
    /// </summary>
    public int MinDefense { get => 5; }
    public int MaxDefense { get => 5; }
    public int MinDexterity { get => 0; }
    public int MaxDexterity { get => 0; }
    public int MinLife { get => 0; }
    public int MaxLife { get => 0; }
    public int MinMana { get => 0; }
    public int MaxMana { get => 0; }
    public int MinMovementSpeed { get => 0; }
    public int MaxMovementSpeed { get => 0; }
    public int MinWillpower { get => 0; }
    public int MaxWillpower { get => 0; }
    public int MinWisdom { get => 0; }
    public int MaxWisdom { get => 0; }
    /// <summary>
    /// StatModifier.None and bonus bounds of 0.0 together mean the item carries no bonus effect.
    /// </summary>
    public StatModifier BonusEffect { get => StatModifier.None; }
    public double MinBonusEffectValue { get => 0.0; }
    public double MaxBonusEffectValue { get => 0.0; }
}
