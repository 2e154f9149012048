/*
 * Declares the constant stat bounds of a level 20 top item through IEquipmentAttributes. It has
 * two to three slots drawn from the shared top enhancement list, and ranges for Defense,
 * Dexterity, Life, Willpower and Wisdom.
 */
using System.Collections.Generic;

public record struct FurCoatAttributes : IEquipmentAttributes
{
	public EquipmentType EquipmentType => EquipmentType.Top;
	public int RequiredLevel => 20;
	/// <summary>
	/// Slot count bounds differ here, 2 to 3, whereas every other top item in these files has equal
	/// slot bounds.
	/// </summary>
	public int MinSlotCount => 2;
	public int MaxSlotCount => 3;
	public List<StatModifier> SlotAttributes => EquipmentData.TopEnhancementAttributes;
	public int MinAttack => 0;
	public int MaxAttack => 0;
	public double MinCriticalChance => 0;
	public double MaxCriticalChance => 0;
	public double MinDamageReductionIgnore => 0;
	public double MaxDamageReductionIgnore => 0;
	public int MinDefense => 30;
	public int MaxDefense => 40;
	public int MinDexterity => 2;
	public int MaxDexterity => 5;
	/// <summary>
	/// Life spans 8 to 20, a width of 12, which is the widest range in this type after Defense.
	/// </summary>
	public int MinLife => 8;
	public int MaxLife => 20;
	public int MinMana => 0;
	public int MaxMana => 0;
	public int MinMovementSpeed => 0;
	public int MaxMovementSpeed => 0;
	public int MinWillpower => 2;
	public int MaxWillpower => 5;
	public int MinWisdom => 2;
	public int MaxWisdom => 5;
	public StatModifier BonusEffect => StatModifier.None;
	public double MinBonusEffectValue => 0;
	public double MaxBonusEffectValue => 0;
}
