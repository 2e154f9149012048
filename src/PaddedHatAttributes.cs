/*
 * Describes level 3 headwear with two fixed headwear enhancement slots and defense bounded from 5
 * to 10. All other stat and bonus bounds are 0.
 */
using System.Collections.Generic;

public record struct PaddedHatAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Headwear;
    
    public int RequiredLevel => 3;

    public int MinSlotCount => 2;

    public int MaxSlotCount => 2;
    
    /// <summary>
    /// Reads the same EquipmentData property as the other headwear types, so all three name one
    /// source of slot choices.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.HeadwearEnhancementAttributes;
    
    public int MinAttack => 0;
    
    public int MaxAttack => 0;

    public double MinCriticalChance => 0;

    public double MaxCriticalChance => 0;

    public double MinDamageReductionIgnore => 0;

    public double MaxDamageReductionIgnore => 0;
    
    /// <summary>
    /// Defense is the only stat here with a nonzero range, from 5 to 10.
    /// </summary>
    public int MinDefense => 5;

    public int MaxDefense => 10;
    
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

    public StatModifier BonusEffect => StatModifier.None;

    public double MinBonusEffectValue => 0;

    public double MaxBonusEffectValue => 0;
}
