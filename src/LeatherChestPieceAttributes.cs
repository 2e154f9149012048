/*
 * Declares the constant stat bounds of a level 10 top item as a record struct implementing
 * IEquipmentAttributes. Each property returns a literal, except SlotAttributes, which defers to
 * EquipmentData.
 */
using System.Collections.Generic;

public record struct LeatherChestPieceAttributes : IEquipmentAttributes
{
	public EquipmentType EquipmentType => EquipmentType.Top;
	public int RequiredLevel => 10;
	/// <summary>
	/// Both slot bounds are 2, so the slot count pair allows a single value.
	/// </summary>
	public int MinSlotCount => 2;
	public int MaxSlotCount => 2;
	public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
	public int MinAttack => 0;
	public int MaxAttack => 0;
	public double MinCriticalChance => 0;
	public double MaxCriticalChance => 0;
	public double MinDamageReductionIgnore => 0;
	public double MaxDamageReductionIgnore => 0;
	public int MinDefense => 15;
	public int MaxDefense => 20;
	public int MinDexterity => 1;
	public int MaxDexterity => 2;
	/// <summary>
	/// Life's lower bound is 0, so its range of 0 to 10 includes zero.
	/// </summary>
	public int MinLife => 0;
	public int MaxLife => 10;
	public int MinMana => 0;
	public int MaxMana => 0;
	public int MinMovementSpeed => 0;
	public int MaxMovementSpeed => 0;
	public int MinWillpower => 1;
	public int MaxWillpower => 2;
	public int MinWisdom => 1;
	public int MaxWisdom => 2;
	public StatModifier BonusEffect => StatModifier.None;
	public double MinBonusEffectValue => 0;
	public double MaxBonusEffectValue => 0;
}
