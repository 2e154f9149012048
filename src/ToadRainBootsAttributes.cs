/*
 * Describes level-10 shoes as a field-free record struct of constant properties implementing
 * IEquipmentAttributes. It is the only item here with mana, at 1 to 5, and it has the highest
 * movement speed pair, at 2 to 3. Its defense and slots equal those of the leather boots.
 */
using System.Collections.Generic;

public record struct ToadRainBootsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Shoes;
    public int RequiredLevel => 10;
    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    public List<StatModifier> SlotAttributes => EquipmentData.ShoeEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 10;
    public int MaxDefense => 15;
    public int MinDexterity => 0;
    public int MaxDexterity => 0;
    public int MinLife => 0;
    public int MaxLife => 0;
    /// <summary>
    /// Mana spans 1 to 5, and it is zero on every other item in this set.
    /// </summary>
    public int MinMana => 1;
    public int MaxMana => 5;
    /// <summary>
    /// Movement speed of 2 to 3 is above the cloth shoes' fixed 1 and the zero of the other boots.
    /// </summary>
    public int MinMovementSpeed => 2;
    public int MaxMovementSpeed => 3;
    public int MinWillpower => 0;
    public int MaxWillpower => 0;
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
