/*
 * Turns attack, wisdom and dexterity into player damage ranges, scales them for basic attacks and
 * spells, and cuts incoming damage by defense on players or by damage reduction on enemies.
 */
using System;
using Godot;

public static class DamageCalculator
{
    private const float BasicAttackDamageMultiplier = 0.25f;

    public static double ComputeMaxDamage(int attack, int wisdom, int dexterity)
    {
        // For example, attack 10, wisdom 0 and dexterity 0 give (4*1 + 5*5) * 10 / 10 = 29.
        return (4 * (wisdom + 1) + 5 * (dexterity + 5)) * attack / 10.0;
    }

    public static double ComputeMinDamage(double maxDamage, int attack, int wisdom, int dexterity)
    {
        // With the same stats this gives (1.5*5 + 2*5) * 10 / 10 = 17.5; the Min keeps the minimum
        // from ever going above the maximum.
        return Math.Min((1.5 * (wisdom + 5) + 2 * (dexterity + 5)) * attack / 10.0, maxDamage);
    }

    /// <summary>
    /// Returns the damage dealt to a player after defense and damage reduction.
    /// </summary>
    public static int GetDamageOnPlayer(int damage, int playerDefense, float percentDamageReduction)
    {
        // By the Armor formula here: https://shatters.wiki.gg/wiki/Damage_and_Defense,
        // we see that the maximum possible damage reduction is Attack * 0.5,
        // and this maximum value is reached when Defense >= 5.
        var damageAfterDefense = damage * Math.Max(1 - playerDefense / 10.0f, 0.5);
        // For example, 100 damage against defense 2 keeps a factor of 0.8 (80), and a 10 percent
        // reduction leaves 72; Convert.ToInt32 rounds halves to the even integer.
        return Convert.ToInt32(damageAfterDefense * (100 - percentDamageReduction) / 100);
    }

    public static (int min, int max) GetPlayerDamageRange(int attack, int wisdom, int dexterity)
    {
        var maxDamage = ComputeMaxDamage(attack, wisdom, dexterity);
        // Both ends are truncated, so 17.5 and 29 become 17 and 29.
        var minDamage = (int)ComputeMinDamage(maxDamage, attack, wisdom, dexterity);
        return (minDamage, (int)maxDamage);
    }

    public static (int min, int max) GetPlayerBasicAttackDamageRange(int attack, int wisdom, int dexterity)
    {
        var (minDamage, maxDamage) = GetPlayerDamageRange(attack, wisdom, dexterity);
        // From 17 to 29, a quarter gives 4.25 and 7.25, rounded to 4 and 7; the minimum is at
        // least 1 and the maximum never falls below it.
        var reducedBasicMinDamage = Math.Max((int)Math.Round(minDamage * BasicAttackDamageMultiplier), 1);
        return (reducedBasicMinDamage, Math.Max(reducedBasicMinDamage, (int)Math.Round(maxDamage * BasicAttackDamageMultiplier)));
    }

    public static PlayerSpellDamage GetPlayerSpellDamage(double damageMultiplier, int attack, int wisdom, int dexterity)
    {
        var (minDamage, maxDamage) = GetPlayerDamageRange(attack, wisdom, dexterity);
        return new PlayerSpellDamage()
        {
            MinDamage = (int)Math.Round(minDamage * damageMultiplier),
            MaxDamage = (int)Math.Round(maxDamage * damageMultiplier)
        };
    }

    /// <summary>
    /// Returns the damage with the enemy's damage reduction applied.
    /// </summary>
    public static (int damage, bool isCritical) GetReducedDamageOnEnemy((int damage, bool isCritical) damage, double damageReductionIgnore, int damageReduction)
    {
        // For example, reduction 20 with 5 ignored takes 15 percent off, turning 100 into 85; if
        // the result is zero or less, the damage passes through unchanged.
        var reducedDamageReduction = damageReduction - damageReductionIgnore;
        return reducedDamageReduction > 0
            ? (Convert.ToInt32(damage.damage * (100 - reducedDamageReduction) / 100), damage.isCritical)
            : damage;
    }
}
