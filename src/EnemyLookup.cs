/*
 * Holds process-wide enemy tables: descriptive entries and per-enemy stats, both keyed by
 * EnemyIdentifier and replaced wholesale by the setters. Two life multipliers scale max life for
 * bosses and regular enemies until they are reset.
 */
using System;
using System.Collections.Generic;
using Godot;

public static class EnemyLookup
{
    private static Dictionary<EnemyIdentifier, EnemyLookupEntry> _lookup = new();
    private static Dictionary<EnemyIdentifier, EnemyStatLookupEntry> _statLookup = new();

    /// <summary>
    /// The caller's dictionary itself is stored, so SetEntry and the caller change the same table.
    /// </summary>
    public static void InitializeEntries(Dictionary<EnemyIdentifier, EnemyLookupEntry> entries) => _lookup = entries;

    public static void SetEntry(EnemyIdentifier enemyIdentifier, EnemyLookupEntry entry) => _lookup[enemyIdentifier] = entry;

    public static void SetStatLookup(Dictionary<EnemyIdentifier, EnemyStatLookupEntry> statLookup) => _statLookup = statLookup;

    public static EnemyLookupEntry? GetEntry(EnemyIdentifier enemyIdentifier) =>
        !_lookup.ContainsKey(enemyIdentifier) ? null : _lookup[enemyIdentifier];

    public static int GetEnemyLevel(EnemyIdentifier enemyIdentifier) =>
        _statLookup.TryGetValue(enemyIdentifier, out var entry) ? entry.Level : 0;

    /// <summary>
    /// Unknown enemies yield 0. Convert.ToInt32 rounds to the nearest integer, with ties going to
    /// even: MaxLife 5 with multiplier 1.5 gives 7.5, which becomes 8.
    /// </summary>
    public static int GetMaxLife(EnemyIdentifier enemyIdentifier, bool isBoss) =>
        _statLookup.TryGetValue(enemyIdentifier, out var entry) ? Convert.ToInt32(entry.MaxLife * GetLifeMultiplier(isBoss)) : 0;

    private static float GetLifeMultiplier(bool isBoss) =>
        isBoss ? DungeonBossLifeMultiplier : DungeonEnemyLifeMultiplier;

    public static float DungeonBossLifeMultiplier = 1.0f;
    public static float DungeonEnemyLifeMultiplier = 1.0f;

    public static void ResetLifeMultipliers()
    {
        DungeonBossLifeMultiplier = 1.0f;
        DungeonEnemyLifeMultiplier = 1.0f;
    }
}
