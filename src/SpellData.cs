/*
 * Maps character classes and spell identifiers to spell lists, maximum levels and per-level
 * attribute objects, and derives cooldowns, spell points and unlockable spells from level and
 * willpower. Each class list is the shared mage list followed by that class's own spells, and
 * GetUnlockableSpells builds on GetClassSpells and GetExpectedSpellCount. The only state is the
 * static readonly lists below, so every method depends only on its arguments and those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

public static class SpellData
{
    /// <summary>
    /// Gate spell for unlocking: while a character lacks it, GetUnlockableSpells offers this spell
    /// alone.
    /// </summary>
    private static readonly SpellIdentifier _firstSpell = SpellIdentifier.EnergyBall;
    /// <summary>
    /// Base spells shared by every class; GetClassSpells always places them first, in this order.
    /// </summary>
    private static readonly List<SpellIdentifier> _mageSpells =
    [
        SpellIdentifier.EnergyBall,
        SpellIdentifier.EnergyStream,
        SpellIdentifier.EnergyShield,
        SpellIdentifier.EnergyStrike,
        SpellIdentifier.EnergyBounce,
        SpellIdentifier.EnergyVoid,
    ];

    /// <summary>
    /// Class-specific spells, appended after the mage list for the matching class.
    /// </summary>
    private static readonly List<SpellIdentifier> _flameElementalistSpells =
    [
        SpellIdentifier.FlameSpell1,
        SpellIdentifier.FlameSpell2,
    ];

    private static readonly List<SpellIdentifier> _hydroElementalistSpells =
    [
        SpellIdentifier.HydroSpell1,
        SpellIdentifier.HydroSpell2,
    ];

    private static readonly List<SpellIdentifier> _solarSorcererSpells =
    [
        SpellIdentifier.SolarSpell1,
        SpellIdentifier.SolarSpell2,
    ];

    private static readonly List<SpellIdentifier> _lunarSorcererSpells =
    [
        SpellIdentifier.LunarSpell1,
        SpellIdentifier.LunarSpell2,
    ];

    private static readonly List<SpellIdentifier> _ferroConjurerSpells =
    [
        SpellIdentifier.FerroSpell1,
        SpellIdentifier.FerroSpell2,
    ];

    private static readonly List<SpellIdentifier> _naturaConjurerSpells =
    [
        SpellIdentifier.NaturaSpell1,
        SpellIdentifier.NaturaSpell2,
    ];

    /// <summary>
    /// For the six listed classes this builds a new eight-entry list: six mage spells, then two
    /// class spells. For example, FlameElementalist yields EnergyBall through EnergyVoid, then
    /// FlameSpell1 and FlameSpell2. Any other class value gets only the mage spells.
    /// </summary>
    public static List<SpellIdentifier> GetClassSpells(CharacterClass characterClass)
    {
        switch (characterClass)
        {
            case CharacterClass.FlameElementalist:
                return [.. _mageSpells, .. _flameElementalistSpells];

            case CharacterClass.HydroElementalist:
                return [.. _mageSpells, .. _hydroElementalistSpells];

            case CharacterClass.SolarSorcerer:
                return [.. _mageSpells, .. _solarSorcererSpells];

            case CharacterClass.LunarSorcerer:
                return [.. _mageSpells, .. _lunarSorcererSpells];

            case CharacterClass.FerroConjurer:
                return [.. _mageSpells, .. _ferroConjurerSpells];

            case CharacterClass.NaturaConjurer:
                return [.. _mageSpells, .. _naturaConjurerSpells];

            default:
                // Unlike the other branches, this returns the stored list instance itself, so
                // every call here hands back the same object.
                return _mageSpells;
        }
    }

    /// <summary>
    /// Reads the static MaxLevel of the attributes type matching the identifier; an identifier not
    /// listed in the switch falls through to 0.
    /// </summary>
    public static int GetSpellMaxLevel(SpellIdentifier spellIdentifier)
    {
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                return EnergyBallAttributes.MaxLevel;

            case SpellIdentifier.EnergyShield:
                return EnergyShieldAttributes.MaxLevel;

            case SpellIdentifier.EnergyStrike:
                return EnergyStrikeAttributes.MaxLevel;

            case SpellIdentifier.EnergyBounce:
                return EnergyBounceAttributes.MaxLevel;

            case SpellIdentifier.EnergyStream:
                return EnergyStreamAttributes.MaxLevel;

            case SpellIdentifier.EnergyVoid:
                return EnergyVoidAttributes.MaxLevel;

            case SpellIdentifier.FlameSpell1:
                return FlameSpell1Attributes.MaxLevel;

            case SpellIdentifier.FlameSpell2:
                return FlameSpell2Attributes.MaxLevel;

            case SpellIdentifier.HydroSpell1:
                return HydroSpell1Attributes.MaxLevel;

            case SpellIdentifier.HydroSpell2:
                return HydroSpell2Attributes.MaxLevel;

            case SpellIdentifier.SolarSpell1:
                return SolarSpell1Attributes.MaxLevel;

            case SpellIdentifier.SolarSpell2:
                return SolarSpell2Attributes.MaxLevel;

            case SpellIdentifier.LunarSpell1:
                return LunarSpell1Attributes.MaxLevel;

            case SpellIdentifier.LunarSpell2:
                return LunarSpell2Attributes.MaxLevel;

            case SpellIdentifier.FerroSpell1:
                return FerroSpell1Attributes.MaxLevel;

            case SpellIdentifier.FerroSpell2:
                return FerroSpell2Attributes.MaxLevel;

            case SpellIdentifier.NaturaSpell1:
                return NaturaSpell1Attributes.MaxLevel;

            case SpellIdentifier.NaturaSpell2:
                return NaturaSpell2Attributes.MaxLevel;
        }

        return 0;
    }

    /// <summary>
    /// Creates a new attributes object for the requested level on each call, passing the level on
    /// unchecked; an identifier not listed in the switch gives null, so callers must handle that.
    /// </summary>
    public static ISpellAttributes? GetSpellAttributes(
        SpellIdentifier spellIdentifier,
        int spellLevel
    )
    {
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                return new EnergyBallAttributes(spellLevel);

            case SpellIdentifier.EnergyShield:
                return new EnergyShieldAttributes(spellLevel);

            case SpellIdentifier.EnergyStrike:
                return new EnergyStrikeAttributes(spellLevel);

            case SpellIdentifier.EnergyBounce:
                return new EnergyBounceAttributes(spellLevel);

            case SpellIdentifier.EnergyStream:
                return new EnergyStreamAttributes(spellLevel);

            case SpellIdentifier.EnergyVoid:
                return new EnergyVoidAttributes(spellLevel);

            case SpellIdentifier.FlameSpell1:
                return new FlameSpell1Attributes(spellLevel);

            case SpellIdentifier.FlameSpell2:
                return new FlameSpell2Attributes(spellLevel);

            case SpellIdentifier.HydroSpell1:
                return new HydroSpell1Attributes(spellLevel);

            case SpellIdentifier.HydroSpell2:
                return new HydroSpell2Attributes(spellLevel);

            case SpellIdentifier.SolarSpell1:
                return new SolarSpell1Attributes(spellLevel);

            case SpellIdentifier.SolarSpell2:
                return new SolarSpell2Attributes(spellLevel);

            case SpellIdentifier.LunarSpell1:
                return new LunarSpell1Attributes(spellLevel);

            case SpellIdentifier.LunarSpell2:
                return new LunarSpell2Attributes(spellLevel);

            case SpellIdentifier.FerroSpell1:
                return new FerroSpell1Attributes(spellLevel);

            case SpellIdentifier.FerroSpell2:
                return new FerroSpell2Attributes(spellLevel);

            case SpellIdentifier.NaturaSpell1:
                return new NaturaSpell1Attributes(spellLevel);

            case SpellIdentifier.NaturaSpell2:
                return new NaturaSpell2Attributes(spellLevel);
        }

        return null;
    }

    public static float GetSpellCooldown(float baseCooldown, int willpower)
    {
        // The multiplier falls by 0.005 per willpower point and is floored at 0.5. With a base of
        // 2 and willpower 40, 1 - 0.2 = 0.8 gives 1.6; willpower 150 gives 0.25, clamped to 0.5,
        // so 1.0. Negative willpower raises the multiplier above 1, for example -20 gives 1.1.
        return baseCooldown * Math.Max(Math.Max(1f - (willpower / 200f), 0f), 0.50f);
    }

    public static bool IsVerticalSpellDirection(Vector2 spellDirection)
    {
        // Exact equality with the unit vectors, so a scaled vector such as (0, 2) or a diagonal
        // counts as not vertical.
        return spellDirection == Vector2.Up || spellDirection == Vector2.Down;
    }

    public static int ComputeUnallocatedSpellPoints(
        int level,
        Dictionary<SpellIdentifier, int>? spellLevels
    )
    {
        // Three points per level beyond 2, plus one at level 2: level 2 gives 1, level 3 gives 4,
        // level 5 gives 10. Level 1 or lower is clamped to 0.
        var totalSpellPoints = Math.Max((level - 2) * 3 + 1, 0);

        var spentSpellPoints = 0;
        if (spellLevels is not null)
        {
            // Spent points are the sum of all spell levels; a null dictionary counts as nothing
            // spent. The result goes negative if more levels are allocated than the character's
            // level provides.
            spentSpellPoints += spellLevels.Values.Sum();
        }

        return totalSpellPoints - spentSpellPoints;
    }

    public static HashSet<SpellIdentifier> GetUnlockableSpells(
        HashSet<SpellIdentifier> existingSpells,
        CharacterClass characterClass,
        int level
    )
    {
        var expectedSpellCount = GetExpectedSpellCount(level);

        // For example, at level 5 three spells are expected, so holding two leaves one to unlock;
        // holding three or more returns an empty set.
        var spellsToUnlockCount = expectedSpellCount - existingSpells.Count;
        if (spellsToUnlockCount <= 0)
        {
            return [];
        }
        // The gate spell takes precedence, so it is returned alone even when several unlocks are
        // due.
        if (!existingSpells.Contains(_firstSpell))
        {
            return [_firstSpell];
        }
        // Returns every class spell not yet held rather than trimming to spellsToUnlockCount, so
        // the caller picks from the full set.
        return [.. GetClassSpells(characterClass).Where(x => !existingSpells.Contains(x))];
    }

    /// <summary>
    /// Maps character level to how many spells should be unlocked: 0 below level 2, rising in steps
    /// to 6 from level 13 upward.
    /// </summary>
    private static int GetExpectedSpellCount(int level)
    {
        return level switch
        {
            2 => 1,
            3 or 4 => 2,
            5 or 6 => 3,
            7 or 8 or 9 => 4,
            10 or 11 or 12 => 5,
            > 12 => 6,
            _ => 0,
        };
    }
}
