/*
 * Describes level 15 headwear through IEquipmentAttributes. It combines two headwear enhancement
 * slots, defense from 10 to 20 and critical chance up to 10 with a knockback resistance bonus
 * bounded between 20 and 40.
 */
using System.Collections.Generic;

public record struct OlmHeadwearAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Headwear;
    public int RequiredLevel => 15;
    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    
    public List<StatModifier> SlotAttributes => EquipmentData.HeadwearEnhancementAttributes;

    public int MinAttack => 0;

    public int MaxAttack => 0;
    public double MinCriticalChance => 0;

    /// <summary>
    /// Critical chance has double bounds, unlike the int stats, so fractional values such as 2.5
    /// fit between 0 and 10.
    /// </summary>
    public double MaxCriticalChance => 10;

    public double MinDamageReductionIgnore => 0;

    public double MaxDamageReductionIgnore => 0;
    public int MinDefense => 10;

    public int MaxDefense => 20;
    public int MinDexterity => 0;

    public int MaxDexterity => 0;
    public int MinLife => 0;

    public int MaxLife => 0;

    public int MinMana => 0;

    public int MaxMana => 0;

    public int MinMovementSpeed => 0;

    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;

    public int MaxWillpower => 0;

    public int MinWisdom => 0;

    public int MaxWisdom => 0;

    public StatModifier BonusEffect => StatModifier.KnockbackResistance;
    public double MinBonusEffectValue => 20;

    public double MaxBonusEffectValue => 40;
}
