/*
 * Returns fixed values for a level-20 headwear item through IEquipmentAttributes. The record
 * struct has no fields, so all of its instances are equal.
 */
using System.Collections.Generic;

public record struct HornedFurHatAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType { get => EquipmentType.Headwear; }
    public int RequiredLevel { get => 20; }
    /// <summary>
    /// This is the only headwear shown whose slot bounds differ, ranging from 2 to 3.
    /// </summary>
    public int MinSlotCount { get => 2; }
    public int MaxSlotCount { get => 3; }
    /// <summary>
    /// Shares the headwear enhancement list from EquipmentData with the other headwear types.
    /// </summary>
    public List<StatModifier> SlotAttributes { get => EquipmentData.HeadwearEnhancementAttributes; }
    public int MinAttack { get => 0; }
    public int MaxAttack { get => 0; }
    public double MinCriticalChance { get => 0.0; }
    public double MaxCriticalChance { get => 0.0; }
    public double MinDamageReductionIgnore { get => 0.0; }
    public double MaxDamageReductionIgnore { get => 0.0; }
    /// <summary>
    /// Defense runs from 15 to 25, and dexterity, willpower and wisdom run from 2 to 4. All
    /// remaining combat stats are zero.
    /// </summary>
    public int MinDefense { get => 15; }
    public int MaxDefense { get => 25; }
    public int MinDexterity { get => 2; }
    public int MaxDexterity { get => 4; }
    public int MinLife { get => 0; }
    public int MaxLife { get => 0; }
    public int MinMana { get => 0; }
    public int MaxMana { get => 0; }
    public int MinMovementSpeed { get => 0; }
    public int MaxMovementSpeed { get => 0; }
    public int MinWillpower { get => 2; }
    public int MaxWillpower { get => 4; }
    public int MinWisdom { get => 2; }
    public int MaxWisdom { get => 4; }
    /// <summary>
    /// There is no bonus effect, so both value bounds are 0.0.
    /// </summary>
    public StatModifier BonusEffect { get => StatModifier.None; }
    public double MinBonusEffectValue { get => 0.0; }
    public double MaxBonusEffectValue { get => 0.0; }
}
