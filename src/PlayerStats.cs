/*
 * Serializable record of a player's stats: whole-number attributes, two fractional rates and a map
 * of extra modifier values keyed by stat modifier.
 */
using System.Collections.Generic;
using MemoryPack;

[MemoryPackable]
public partial record PlayerStats
{
    public required int AddedLife;
    public required int AddedMana;
    public required int Attack;
    public required int Defense;
    public required int Wisdom;
    public required int Dexterity;
    public required int Willpower;
    public required int MovementSpeed;

    public required double CriticalChance;
    public required double DamageReductionIgnore;

    public required Dictionary<StatModifier, double> BonusEffects;

    /// <summary>
    /// Starts the map empty, but because it is required, every object initializer must still assign
    /// it.
    /// </summary>
    public PlayerStats() { BonusEffects = new Dictionary<StatModifier, double>(); }
}
