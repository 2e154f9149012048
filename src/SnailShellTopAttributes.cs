/*
 * Declares the constant stat bounds of a level 2 top item through IEquipmentAttributes. It pairs a
 * Defense range of 25 to 30 with a negative Movement Speed, and every other stat is zero apart
 * from the single slot.
 */
using System.Collections.Generic;

public record struct SnailShellTopAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Top;
    public int RequiredLevel => 2;
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// Slot attributes come from EquipmentData.TopEnhancementAttributes, read again on each access.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 25;
    public int MaxDefense => 30;
    public int MinDexterity => 0;
    public int MaxDexterity => 0;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    /// <summary>
    /// Movement Speed is -2 for both bounds, making these the only negative values in this type and
    /// in these five top items.
    /// </summary>
    public int MinMovementSpeed => -2;
    public int MaxMovementSpeed => -2;
    public int MinWillpower => 0;
    public int MaxWillpower => 0;
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
