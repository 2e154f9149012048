/*
 * Supplies fixed equipment values for a level-18 headwear item through IEquipmentAttributes. As a
 * record struct with no fields, its instances carry no state and all compare equal.
 */
using System.Collections.Generic;

public record struct BoarHelmetAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType { get => EquipmentType.Headwear; }
    public int RequiredLevel { get => 18; }
    /// <summary>
    /// Both slot bounds are 2.
    /// </summary>
    public int MinSlotCount { get => 2; }
    public int MaxSlotCount { get => 2; }
    public List<StatModifier> SlotAttributes { get => EquipmentData.HeadwearEnhancementAttributes; }
    public int MinAttack { get => 0; }
    /// <summary>
    /// Attack bounds are 0 and 1, and this is the only headwear shown whose MaxAttack is above
    /// zero.
    /// </summary>
    public int MaxAttack { get => 1; }
    public double MinCriticalChance { get => 0.0; }
    public double MaxCriticalChance { get => 0.0; }
    public double MinDamageReductionIgnore { get => 0.0; }
    public double MaxDamageReductionIgnore { get => 0.0; }
    /// <summary>
    /// Defense spans 0 to 10, so its lower bound is zero, unlike the other headwear shown.
    /// </summary>
    public int MinDefense { get => 0; }
    public int MaxDefense { get => 10; }
    public int MinDexterity { get => 2; }
    public int MaxDexterity { get => 4; }
    public int MinLife { get => 0; }
    public int MaxLife { get => 0; }
    public int MinMana { get => 0; }
    public int MaxMana { get => 0; }
    /// <summary>
    /// Movement speed of 4 to 5 is nonzero only on this headwear.
    /// </summary>
    public int MinMovementSpeed { get => 4; }
    public int MaxMovementSpeed { get => 5; }
    /// <summary>
    /// Willpower and wisdom share dexterity's range of 2 to 4.
    /// </summary>
    public int MinWillpower { get => 2; }
    public int MaxWillpower { get => 4; }
    public int MinWisdom { get => 2; }
    public int MaxWisdom { get => 4; }
    public StatModifier BonusEffect { get => StatModifier.None; }
    public double MinBonusEffectValue { get => 0.0; }
    public double MaxBonusEffectValue { get => 0.0; }
}
