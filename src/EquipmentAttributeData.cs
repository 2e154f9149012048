/*
 * Fixed stat tables for three bottoms and two pairs of gloves, each a record struct implementing
 * IEquipmentAttributes. Every property returns a constant, so the types hold no state and describe
 * an item only as a required level, slot-count bounds, a slot-attribute list, Min/Max stat pairs
 * and an optional bonus effect. Because the structs have no fields, record struct equality makes
 * any two instances of the same type compare equal.
 */
using System.Collections.Generic;
using Godot;

/// <summary>
/// The level-20 bottom and the only bottom here whose slot count can vary, from 2 to 3; its
/// Defense, Mana and attribute ranges sit above those of the leather pants.
/// </summary>
public record struct FurPantsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Bottom;
    public int RequiredLevel => 20;

    public int MinSlotCount => 2;
    public int MaxSlotCount => 3;
    /// <summary>
    /// Slot options for every bottom in this file come from the same EquipmentData member, so they
    /// are kept there rather than in each item.
    /// </summary>
    public List<StatModifier> SlotAttributes => EquipmentData.BottomEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0.0;
    public double MaxCriticalChance => 0.0;
    public double MinDamageReductionIgnore => 0.0;
    public double MaxDamageReductionIgnore => 0.0;
    public int MinDefense => 25;
    public int MaxDefense => 35;
    public int MinDexterity => 3;
    public int MaxDexterity => 4;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 5;
    public int MaxMana => 20;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 3;
    public int MaxWillpower => 4;
    public int MinWisdom => 3;
    public int MaxWisdom => 4;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0.0;
    public double MaxBonusEffectValue => 0.0;
}

/// <summary>
/// The level-10 bottom, from which the fur pants step up on each ranged stat; for example, Defense
/// rises from 15–20 to 25–35.
/// </summary>
public record struct LeatherPantsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Bottom;
    public int RequiredLevel => 10;

    public int MinSlotCount => 2;
    /// <summary>
    /// Minimum and maximum slot count are both 2, so this item's slot count is fixed rather than
    /// ranged.
    /// </summary>
    public int MaxSlotCount => 2;
    public List<StatModifier> SlotAttributes => EquipmentData.BottomEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0.0;
    public double MaxCriticalChance => 0.0;
    public double MinDamageReductionIgnore => 0.0;
    public double MaxDamageReductionIgnore => 0.0;
    public int MinDefense => 15;
    public int MaxDefense => 20;
    public int MinDexterity => 1;
    public int MaxDexterity => 2;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 10;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 1;
    public int MaxWisdom => 2;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0.0;
    public double MaxBonusEffectValue => 0.0;
}

/// <summary>
/// The level-12 bottom matches the leather pants on Defense and attributes but has zero on both
/// Mana bounds, carrying a bonus effect instead.
/// </summary>
public record struct RatTailPantsAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Bottom;
    public int RequiredLevel => 12;

    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    public List<StatModifier> SlotAttributes => EquipmentData.BottomEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0.0;
    public double MaxCriticalChance => 0.0;
    public double MinDamageReductionIgnore => 0.0;
    public double MaxDamageReductionIgnore => 0.0;
    public int MinDefense => 15;
    public int MaxDefense => 20;
    public int MinDexterity => 1;
    public int MaxDexterity => 2;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    public int MinMovementSpeed => 0;
    public int MaxMovementSpeed => 0;
    public int MinWillpower => 1;
    public int MaxWillpower => 2;
    public int MinWisdom => 1;
    public int MaxWisdom => 2;
    /// <summary>
    /// The only item in this file whose BonusEffect is not StatModifier.None; the 10.0–20.0 pair
    /// below is the range for that effect, while the others pair None with 0.0.
    /// </summary>
    public StatModifier BonusEffect => StatModifier.EnemyCurrencyPercent;
    public double MinBonusEffectValue => 10.0;
    public double MaxBonusEffectValue => 20.0;
}

/// <summary>
/// The level-20 gloves take their slot options from the glove list and, unlike the other items
/// here, set a nonzero movement-speed range.
/// </summary>
public record struct FurGlovesAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Gloves;
    public int RequiredLevel => 20;

    public int MinSlotCount => 2;
    public int MaxSlotCount => 3;
    public List<StatModifier> SlotAttributes => EquipmentData.GloveEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0.0;
    public double MaxCriticalChance => 0.0;
    public double MinDamageReductionIgnore => 0.0;
    public double MaxDamageReductionIgnore => 0.0;
    public int MinDefense => 5;
    public int MaxDefense => 10;
    public int MinDexterity => 0;
    public int MaxDexterity => 1;
    public int MinLife => 0;
    public int MaxLife => 0;
    public int MinMana => 0;
    public int MaxMana => 0;
    /// <summary>
    /// Equal bounds pin movement speed at 1 for these gloves.
    /// </summary>
    public int MinMovementSpeed => 1;
    public int MaxMovementSpeed => 1;
    public int MinWillpower => 0;
    public int MaxWillpower => 1;
    public int MinWisdom => 0;
    public int MaxWisdom => 1;
    public StatModifier BonusEffect => StatModifier.None;
    public double MinBonusEffectValue => 0.0;
    public double MaxBonusEffectValue => 0.0;
}

/// <summary>
/// The level-10 gloves have a ranged value only for Defense, 3–5; every other stat pair has equal
/// bounds, zero on both ends.
/// </summary>
public record struct LeatherGlovesAttributes : IEquipmentAttributes
{
    public EquipmentType EquipmentType => EquipmentType.Gloves;
    public int RequiredLevel => 10;

    public int MinSlotCount => 2;
    public int MaxSlotCount => 2;
    public List<StatModifier> SlotAttributes => EquipmentData.GloveEnhancementAttributes;
    public int MinAttack => 0;
    public int MaxAttack => 0;
    public double MinCriticalChance => 0.0;
    public double MaxCriticalChance => 0.0;
    public double MinDamageReductionIgnore => 0.0;
    public double MaxDamageReductionIgnore => 0.0;
    public int MinDefense => 3;
    public int MaxDefense => 5;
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
    public double MinBonusEffectValue => 0.0;
    public double MaxBonusEffectValue => 0.0;
}
