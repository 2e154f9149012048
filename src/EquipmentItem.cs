/*
 * Holds one generated piece of equipment. The stats rolled when it was made are readonly, while
 * the Slots list can be replaced or changed. Each Enhanced property is worked out on every read by
 * scanning Slots for one StatModifier and adding up the matching values. MemoryPack skips those
 * properties, so only the base fields and the slots are stored, and the bonuses are rebuilt from
 * the slots after loading.
 */
using System.Collections.Generic;
using MemoryPack;

/// <summary>
/// A unique piece of equipment with its rolled stats and enhancement slots.
/// </summary>
[MemoryPackable(GenerateType.Object)]
public partial class EquipmentItem : Item
{
	public readonly EquipmentType EquipmentType;
	public readonly string UniqueIdentifier;
	public readonly int RequiredLevel;
	/// <summary>
	/// Slots is the only field that is not readonly, and the Enhanced values follow any change made
	/// to it.
	/// </summary>
	public List<EnhancementSlot> Slots;
	public readonly int Attack;
	public readonly double CriticalChance;
	public readonly double DamageReductionIgnore;
	public readonly int Defense;
	public readonly int Dexterity;
	public readonly int Life;
	public readonly int Mana;
	public readonly int MovementSpeed;
	public readonly int Willpower;
	public readonly int Wisdom;
	public readonly StatModifier BonusEffect;
	public readonly double BonusEffectValue;

	/// <summary>
	/// The stats added by the enhancement slots: the sum of the slot values of each attribute.
	/// </summary>
	[MemoryPackIgnore] public int EnhancedLife => (int)GetEnhancedValue(StatModifier.MaxLifeFixed);
	/// <summary>
	/// The int properties cast the double sum, which drops the fraction toward zero: slots of 1.5
	/// and 1.2 give 2.7, which is read as 2.
	/// </summary>
	[MemoryPackIgnore] public int EnhancedMana => (int)GetEnhancedValue(StatModifier.MaxManaFixed);
	[MemoryPackIgnore] public int EnhancedWisdom => (int)GetEnhancedValue(StatModifier.WisdomFixed);
	[MemoryPackIgnore] public int EnhancedDexterity => (int)GetEnhancedValue(StatModifier.DexterityFixed);
	[MemoryPackIgnore] public int EnhancedWillpower => (int)GetEnhancedValue(StatModifier.WillpowerFixed);
	[MemoryPackIgnore] public int EnhancedMovementSpeed => (int)GetEnhancedValue(StatModifier.MovementSpeedFixed);
	[MemoryPackIgnore] public double EnhancedCriticalChance => GetEnhancedValue(StatModifier.CriticalChanceFixed);
	[MemoryPackIgnore] public double EnhancedDamageReductionIgnore => GetEnhancedValue(StatModifier.DamageReductionIgnoreFixed);

	public EquipmentItem(ItemIdentifier identifier, bool isIndestructible, EquipmentType equipmentType, string uniqueIdentifier, int requiredLevel, List<EnhancementSlot> slots, int attack, double criticalChance, double damageReductionIgnore, int defense, int dexterity, int life, int mana, int movementSpeed, int willpower, int wisdom, StatModifier bonusEffect, double bonusEffectValue)
	{
		Identifier = identifier;
		IsIndestructible = isIndestructible;
		EquipmentType = equipmentType;
		UniqueIdentifier = uniqueIdentifier;
		RequiredLevel = requiredLevel;
		Slots = slots;
		Attack = attack;
		CriticalChance = criticalChance;
		DamageReductionIgnore = damageReductionIgnore;
		Defense = defense;
		Dexterity = dexterity;
		Life = life;
		Mana = mana;
		MovementSpeed = movementSpeed;
		Willpower = willpower;
		Wisdom = wisdom;
		BonusEffect = bonusEffect;
		BonusEffectValue = bonusEffectValue;
	}

	private double GetEnhancedValue(StatModifier attribute)
	{
		double value = 0;
		// A null Slots list counts as empty and gives 0. Slots with the same attribute add up, so
		// two DexterityFixed slots of 2 and 3 give 5.
		foreach (EnhancementSlot slot in Slots ?? [])
			if (slot.Attribute == attribute) value += slot.Value;

		return value;
	}
}
