/*
 * Describes a level-10 glove item with constant getters behind IEquipmentAttributes. Unlike the
 * headwear types, it draws slot options from the glove enhancement list and carries a bonus
 * effect. It has no fields, so every instance compares equal.
 */
using System.Collections.Generic;

public record struct ScorpionPincerGlovesAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType { get => EquipmentType.Gloves; }
    public int RequiredLevel { get => 10; }
    public int MinSlotCount { get => 2; }
    public int MaxSlotCount { get => 2; }
    /// <summary>
    /// Glove slots read EquipmentData.GloveEnhancementAttributes rather than the headwear list.
    /// </summary>
    public List<StatModifier> SlotAttributes { get => EquipmentData.GloveEnhancementAttributes; }
    public int MinAttack { get => 0; }
    public int MaxAttack { get => 0; }
    public double MinCriticalChance { get => 0.0; }
    public double MaxCriticalChance { get => 0.0; }
    public double MinDamageReductionIgnore { get => 0.0; }
    public double MaxDamageReductionIgnore { get => 0.0; }
    /// <summary>
    /// Defense of 3 to 5 is the only nonzero base combat stat.
    /// </summary>
    public int MinDefense { get => 3; }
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
    /// The poison resistance bonus ranges from 20.0 to 25.0. It is the only bonus other than None
    /// among the items shown.
    /// </summary>
    public StatModifier BonusEffect { get => StatModifier.PoisonResistance; }
    public double MinBonusEffectValue { get => 20.0; }
    public double MaxBonusEffectValue { get => 25.0; }
}
