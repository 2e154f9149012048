/*
 * Describes level-10 shoes through constant properties on a record struct with no fields. Its
 * level, slots and defense match the toad rain boots. It differs only in giving willpower 1 to 2
 * where those boots give mana and movement speed.
 */
using System.Collections.Generic;

public record struct LeatherBootsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Shoes;
    public int RequiredLevel => 10;
    /// <summary>
    /// Both slot bounds are 2, so these shoes always have two slots.
    /// </summary>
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
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    /// <summary>
    /// Willpower of 1 to 2 is half the fur boots' 2 to 4, matching its required level of 10 against
    /// their 20.
    /// </summary>
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 0;
    public int MaxWisdom => 0;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}
