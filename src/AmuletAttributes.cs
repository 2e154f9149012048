/*
 * Defines four amulet kinds as record structs with no fields, each answering IEquipmentAttributes
 * with constant values. Each kind gives the equipment type, a required level, one fixed
 * enhancement slot drawn from the shared amulet list, and a minimum and maximum for every stat.
 * Because the structs hold no fields, record equality makes any two instances of the same kind
 * equal, and none carries state of its own. The kinds differ in required level, a few stat bounds
 * and whether they name a bonus effect.
 */
using System.Collections.Generic;

/// <summary>
/// Gold kind: small upper bounds on attack, critical chance, defense, life, mana and the three
/// attributes, with no bonus effect.
/// </summary>
public record struct GoldAmuletAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Amulet;
    public int RequiredLevel => 6;

    /// <summary>
    /// Minimum and maximum slot counts are both 1, so every amulet here has exactly one slot.
    /// </summary>
    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    /// <summary>
    /// Returns the list held by EquipmentData, so every amulet kind here names the same candidate
    /// enhancement attributes.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.AmuletEnhancementAttributes;

    public int MinAttack => 0;
    public int MaxAttack => 1;

    /// <summary>
    /// Critical chance bounds are doubles, unlike the integer bounds of most other stats; here they
    /// run from 0 to 2.
    /// </summary>
    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 2;

    /// <summary>
    /// Both bounds are zero, so no amulet here has a range above zero for this stat; movement speed
    /// follows the same pattern.
    /// </summary>
    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;

    public int MinDefense => 0;
    public int MaxDefense => 5;

    public int MinDexterity => 0;
    public int MaxDexterity => 1;

    public int MinLife => 0;
    public int MaxLife => 5;

    public int MinMana => 0;
    public int MaxMana => 5;

    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;
    public int MaxWillpower => 1;

    public int MinWisdom => 0;
    public int MaxWisdom => 1;

    /// <summary>
    /// StatModifier.None with a 0 to 0 value range marks that this amulet names no bonus effect.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Matches the Gold amulet except that attack tops out at 0, critical chance at 10 and defense at
/// 10.
/// </summary>
public record struct HornedAmuletAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Amulet;
    public int RequiredLevel => 6;

    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.AmuletEnhancementAttributes;

    public int MinAttack => 0;
    public int MaxAttack => 0;

    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 10;

    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;

    public int MinDefense => 0;
    public int MaxDefense => 10;

    public int MinDexterity => 0;
    public int MaxDexterity => 1;

    public int MinLife => 0;
    public int MaxLife => 5;

    public int MinMana => 0;
    public int MaxMana => 5;

    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;
    public int MaxWillpower => 1;

    public int MinWisdom => 0;
    public int MaxWisdom => 1;

    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Attack and critical chance are both pinned to 0, while defense reaches 10; the other bounds
/// match the Gold amulet.
/// </summary>
public record struct IronAmuletAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Amulet;
    public int RequiredLevel => 6;

    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.AmuletEnhancementAttributes;

    public int MinAttack => 0;
    public int MaxAttack => 0;

    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 0;

    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;

    public int MinDefense => 0;
    public int MaxDefense => 10;

    public int MinDexterity => 0;
    public int MaxDexterity => 1;

    public int MinLife => 0;
    public int MaxLife => 5;

    public int MinMana => 0;
    public int MaxMana => 5;

    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;
    public int MaxWillpower => 1;
    
    public int MinWisdom => 0;
    public int MaxWisdom => 1;

    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0;
    public double MaxBonusEffectValue => 0;
}

/// <summary>
/// Shares the Gold amulet's stat bounds but requires level 10 instead of 6.
/// </summary>
public record struct VampirismAmuletAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Amulet;
    public int RequiredLevel => 10;

    public int MinSlotCount => 1;
    public int MaxSlotCount => 1;
    public List<StatModifier> SlotAttributes => EquipmentData.AmuletEnhancementAttributes;

    public int MinAttack => 0;
    public int MaxAttack => 1;

    public double MinCriticalChance => 0;
    public double MaxCriticalChance => 2;

    public double MinDamageReductionIgnore => 0;
    public double MaxDamageReductionIgnore => 0;

    public int MinDefense => 0;
    public int MaxDefense => 5;

    public int MinDexterity => 0;
    public int MaxDexterity => 1;

    public int MinLife => 0;
    public int MaxLife => 5;

    public int MinMana => 0;
    public int MaxMana => 5;

    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;

    public int MinWillpower => 0;
    public int MaxWillpower => 1;

    public int MinWisdom => 0;
    public int MaxWisdom => 1;

    /// <summary>
    /// The only amulet here with a bonus effect: life steal, bounded between 1 and 2.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.LifeStealPercent;
    public double MinBonusEffectValue => 1;
    public double MaxBonusEffectValue => 2;
}
