/*
 * Gives constant values for a level-10 headwear item through IEquipmentAttributes, with each
 * getter returning a literal. No fields exist, so any two instances are equal.
 */
using System.Collections.Generic;

public record struct DeerHelmetAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType { get => EquipmentType.Headwear; }
    public int RequiredLevel { get => 10; }
    public int MinSlotCount { get => 2; }
    public int MaxSlotCount { get => 2; }
    public List<StatModifier> SlotAttributes { get => EquipmentData.HeadwearEnhancementAttributes; }
    public int MinAttack { get => 0; }
    public int MaxAttack { get => 0; }
    /// <summary>
    /// Critical chance is a double ranging from 5.0 to 10.0, while every other headwear shown has
    /// zeros here.
    /// </summary>
    public double MinCriticalChance { get => 5.0; }
    public double MaxCriticalChance { get => 10.0; }
    public double MinDamageReductionIgnore { get => 0.0; }
    public double MaxDamageReductionIgnore { get => 0.0; }
    /// <summary>
    /// The defense bounds of 15 and 25 match HornedFurHat's, at half of its required level of 20.
    /// </summary>
    public int MinDefense { get => 15; }
    public int MaxDefense { get => 25; }
    /// <summary>
    /// Dexterity, willpower and wisdom all span 2 to 3.
    /// </summary>
    public int MinDexterity { get => 2; }
    public int MaxDexterity { get => 3; }
    public int MinLife { get => 0; }
    public int MaxLife { get => 0; }
    public int MinMana { get => 0; }
    public int MaxMana { get => 0; }
    public int MinMovementSpeed { get => 0; }
    public int MaxMovementSpeed { get => 0; }
    public int MinWillpower { get => 2; }
    public int MaxWillpower { get => 3; }
    public int MinWisdom { get => 2; }
    public int MaxWisdom { get => 3; }
    /// <summary>
    /// There is no bonus effect, and its value bounds stay at 0.0.
    /// </summary>
    public StatModifier BonusEffect { get => StatModifier.None; }
    public double MinBonusEffectValue { get => 0.0; }
    public double MaxBonusEffectValue { get => 0.0; }
}
