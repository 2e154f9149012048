// Stand-in for the game server: fights. Basic attacks and spells damage the enemies they reach
// (the game's damage formulas), enemies die, drop items and count for the bestiary, the kill
// tracker, experience and quests; enemies hurt the players they touch, players die and respawn;
// spells are unlocked and levelled; spirits are summoned. Enemies stand still: a player is
// touched when its body overlaps an enemy's.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class RpcHandler
{
    private const long Second = 1_000_000;
    private const long EnemyRespawnDelay = 8 * Second;
    private const long EnemyHurtDuration = Second / 3;
    /// <summary>How far a damaging spell reaches from where it is cast.</summary>
    private const float SpellRange = 300;
    /// <summary>Half the player's body height (PlayerData's standing box is 50 high, centred on the position the client sends).</summary>
    private const float PlayerHalfHeight = 25;
    private const float PlayerHalfWidth = 10;

    /// <summary>Each enemy's level and maximum life.</summary>
    private static Dictionary<EnemyIdentifier, EnemyStatLookupEntry> EnemyStatLookup() =>
        Enum.GetValues<EnemyIdentifier>().Where(e => e != EnemyIdentifier.None)
            .ToDictionary(e => e, e => new EnemyStatLookupEntry { Level = EnemyKinds.Level(e), MaxLife = EnemyKinds.MaxLife(e) });

    /// <summary>Each enemy's drops and spirit effects.</summary>
    private static Dictionary<EnemyIdentifier, EnemyLookupEntry> EnemyLookupEntries() =>
        Enum.GetValues<EnemyIdentifier>().Where(e => e != EnemyIdentifier.None)
            .ToDictionary(e => e, e => new EnemyLookupEntry { ItemDropIdentifiers = EnemyKinds.Drops(e), SpiritBuffEffects = EnemyKinds.SpiritBuffEffects(e) });

    /// <summary>A swing of the weapon: every enemy in reach in front of the player is hit (the client checks the weapon).</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerBasicAttackInitiated()
    {
        var session = Caller;
        if (session == null || session.Character.IsDead) return;

        var left = session.Orientation == PlayerOrientation.Left;
        var start = session.Character.Position + new Vector2((left ? PlayerData.BasicAttackFlippedPosition : PlayerData.BasicAttackPosition).X, 0);
        var end = start + (left ? PlayerData.BasicAttackFlippedTargetPosition : PlayerData.BasicAttackTargetPosition);
        var stats = session.Character.Stats;
        var (min, max) = DamageCalculator.GetPlayerBasicAttackDamageRange(stats.Attack, stats.Wisdom, stats.Dexterity);

        foreach (var enemy in _world.EnemiesOn(session.Character.Map).Where(e => e.Alive && Reaches(start, end, e)).ToList())
            DamageEnemy(session, enemy, Random.Shared.Next(min, max + 1));
    }

    /// <summary>A spell cast: paid in mana, put in cooldown, seen by the others, and a damaging spell hits the nearest enemies along its way.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerSpellCast(int spell, Vector2 position, Vector2 direction)
    {
        var session = Caller;
        var spellIdentifier = (SpellIdentifier)spell;
        if (session == null || session.Character.IsDead) return;

        var character = session.Character;
        var level = character.SpellLevels.GetValueOrDefault(spellIdentifier);
        if (level <= 0 || SpellData.GetSpellAttributes(spellIdentifier, level) is not { } attributes) return;

        var now = _world.ServerTime;
        var readyAt = character.SpellCooldowns.GetValueOrDefault(spellIdentifier);
        if (readyAt > now || character.Mana < attributes.ManaCost)
        {
            // Refused: the client learns the real cooldown and mana again.
            Send(session, "ReceivePlayerSpellCooldownUpdated", spell, Math.Max(readyAt - now, 0) / (double)Second);
            Send(session, "ReceivePlayerManaChanged", character.Mana, 0);
            return;
        }

        character.Mana -= attributes.ManaCost;
        Send(session, "ReceivePlayerManaChanged", character.Mana, 0);

        if (attributes is ICooldownSpell cooldownSpell)
        {
            var cooldown = SpellData.GetSpellCooldown(cooldownSpell.BaseCooldown, character.Stats.Willpower);
            character.SpellCooldowns[spellIdentifier] = now + (long)(cooldown * Second);
            Send(session, "ReceivePlayerSpellCooldownUpdated", spell, (double)cooldown);
        }

        SendToOthersOnMap(session, "ReceiveOtherPlayerSpellCast", (int)session.PlayerId, spell, level, position.X, position.Y, direction);

        if (attributes is not IDamagingSpell damaging) return;

        var stats = character.Stats;
        var damage = DamageCalculator.GetPlayerSpellDamage(damaging.DamageMultiplier, stats.Attack, stats.Wisdom, stats.Dexterity);
        var targets = attributes is ITargetingSpell targeting ? targeting.TargetCount : 1;
        var way = direction == Vector2.Zero ? Vector2.Right : direction.Normalized();
        foreach (var enemy in _world.EnemiesOn(character.Map).Where(e => e.Alive && Reaches(position, position + way * SpellRange, e))
                     .OrderBy(e => position.DistanceTo(e.Center)).Take(targets).ToList())
            DamageEnemy(session, enemy, Math.Max(1, Random.Shared.Next(damage.MinDamage, damage.MaxDamage + 1)));
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerSpellReleased(int spell)
    {
        if (Caller is { } session) SendToOthersOnMap(session, "ReceiveOtherPlayerSpellReleased", session.PlayerId, spell);
    }

    /// <summary>Learns a spell that the character's class and level offer (SpellData); it starts at level 0.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerSpellUnlockRequest(int spell)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var spellIdentifier = (SpellIdentifier)spell;
        if (!SpellData.GetUnlockableSpells(character.SpellLevels.Keys.ToHashSet(), character.Class, character.Level).Contains(spellIdentifier))
        {
            Send(session, "ReceivePlayerSpellLevelsChanged", Pack(character.SpellLevels));
            return;
        }

        character.SpellLevels[spellIdentifier] = 0;
        Send(session, "ReceivePlayerSpellUnlocked", spell);
        Send(session, "ReceivePlayerSpellLevelChanged", spell, 0);
    }

    /// <summary>Spends a spell point on a learnt spell below its maximum level.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerSpellLevelIncremented(int spell)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var spellIdentifier = (SpellIdentifier)spell;
        if (!character.SpellLevels.TryGetValue(spellIdentifier, out var level) || level >= SpellData.GetSpellMaxLevel(spellIdentifier) ||
            SpellData.ComputeUnallocatedSpellPoints(character.Level, character.SpellLevels) <= 0)
        {
            Send(session, "ReceivePlayerSpellLevelsChanged", Pack(character.SpellLevels));
            return;
        }

        character.SpellLevels[spellIdentifier] = level + 1;
        Send(session, "ReceivePlayerSpellLevelChanged", spell, level + 1);
    }

    /// <summary>Back to life at full life and mana, on the respawn map of the map where the player died.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerRespawnRequest()
    {
        var session = Caller;
        if (session == null || !session.Character.IsDead) return;

        var character = session.Character;
        character.IsDead = false;
        character.Life = character.MaxLife;
        character.Mana = character.MaxMana;
        var map = MapData.GetRespawnMapByActiveMap(character.Map);

        Send(session, "ReceivePlayerRespawned");
        Send(session, "ReceivePlayerLifeChanged", character.Life, 0);
        Send(session, "ReceivePlayerManaChanged", character.Mana, 0);
        Travel(session, map, null);
    }

    /// <summary>Summons the spirit of an enemy whose spirit the player has freed (None sends it away); the others on the map see it.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerEnemySpiritSummoned(int enemy)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var enemyIdentifier = (EnemyIdentifier)enemy;
        var spiritLevel = character.Bestiary.GetValueOrDefault(enemyIdentifier);
        if (enemyIdentifier == EnemyIdentifier.None || spiritLevel > 0)
            character.ActiveEnemySpirit = (enemyIdentifier, spiritLevel);

        var active = character.ActiveEnemySpirit.Enemy;
        Send(session, "ReceiveActiveEnemySpiritChange", (int)active, SpiritSpeed(active));
        SendToOthersOnMap(session, "ReceiveOtherPlayerEnemySpiritSummoned", session.PlayerId, (int)active, SpiritSpeed(active));
    }

    /// <summary>How fast a spirit follows its player: what the client's spirit messages carry.</summary>
    private static int SpiritSpeed(EnemyIdentifier enemy) => enemy == EnemyIdentifier.None ? 0 : EnemyKinds.SpiritSpeed(enemy);

    /// <summary>Where a player arrives on a map without a portal: its spawn marker (named after the map), else any.</summary>
    private Vector2 SpawnPosition(MapIdentifier map)
    {
        var scene = _world.MapScene(map);
        var marker = Enum.TryParse<SpawnMarkerIdentifier>(map + "_1", out var first) ? first : Enum.TryParse<SpawnMarkerIdentifier>(map.ToString(), out var only) ? only : (SpawnMarkerIdentifier?)null;
        return (marker is { } named ? scene?.GetSpawnMarkerPosition(named) : null) ?? scene?.GetRandomSpawnMarkerPosition() ?? Vector2.Zero;
    }

    /// <summary>Whether a stroke from one point to another reaches an enemy's body, at the height of the player's body.</summary>
    private static bool Reaches(Vector2 from, Vector2 to, WorldEnemy enemy)
    {
        var radius = EnemyKinds.Radius(enemy.Kind);
        var center = enemy.Center;
        var way = to - from;
        var along = ((center.X - from.X) * way.X + (center.Y - from.Y) * way.Y) / Math.Max(way.X * way.X + way.Y * way.Y, 1);
        var nearest = from + way * Math.Clamp(along, 0, 1);
        return Math.Abs(nearest.X - center.X) <= radius && Math.Abs(nearest.Y - center.Y) <= radius + PlayerHalfHeight;
    }

    private void DamageEnemy(Session session, WorldEnemy enemy, int damage)
    {
        damage = Math.Min(damage, enemy.Life);
        enemy.Life -= damage;
        enemy.DamageBy[session.PlayerId] = enemy.DamageBy.GetValueOrDefault(session.PlayerId) + damage;
        enemy.HurtUntil = _world.ServerTime + EnemyHurtDuration;

        var hits = Pack(new[] { (damage, false) });
        Send(session, "ReceiveEnemyDamagedByPlayer", enemy.Id, hits);
        SendToOthersOnMap(session, "ReceiveEnemyDamagedByOtherPlayer", enemy.Id, hits);

        if (enemy.Life <= 0) KillEnemy(session, enemy);
    }

    /// <summary>
    /// A dead enemy leaves the world state, gives the players who hurt it their share of its
    /// experience (ExperienceCalculator), a kill in their tracker, its entry in their bestiary
    /// (spirit level 0) at their first kill and a kill for their quests, and drops what it may.
    /// </summary>
    private void KillEnemy(Session killer, WorldEnemy enemy)
    {
        enemy.RespawnAt = _world.ServerTime + EnemyRespawnDelay;

        var shares = ExperienceCalculator.ComputeExperienceDistribution(enemy.DamageBy, enemy.MaxLife, EnemyKinds.Experience(enemy.Kind));
        foreach (var (playerId, experience) in shares)
        {
            if (_world.FindSession(playerId) is not { } session) continue;

            var character = session.Character;
            var kills = character.KillTracker[enemy.Kind] = character.KillTracker.GetValueOrDefault(enemy.Kind) + 1;
            Send(session, "ReceiveEnemyKillTrackerEntry", (int)enemy.Kind, kills);

            if (character.Bestiary.TryAdd(enemy.Kind, 0))
                Send(session, "ReceivePlayerEnemySpiritLevelChanged", (int)enemy.Kind, 0);

            ProgressKill(session, enemy.Kind);
            CountKillForDungeon(session, enemy);
            if (experience > 0) GrantExperience(session, experience);
        }

        // The material drops every other kill; the spirit at the killer's first kill of the kind
        // and every tenth after.
        var drops = EnemyKinds.Drops(enemy.Kind);
        var killerKills = killer.Character.KillTracker.GetValueOrDefault(enemy.Kind);
        var dropped = drops.Where((item, index) => index == 0 && drops.Length > 1 ? Random.Shared.NextDouble() < 0.5 : killerKills % 10 == 1).ToList();
        if (dropped.Count > 0) DropItems(enemy.Map, enemy.Position, dropped);

        enemy.DamageBy.Clear();
    }

    /// <summary>
    /// The map's time runs on (called with each world state): dead enemies come back, enemies
    /// hurt the players they touch, and the living recover life and mana now and then.
    /// </summary>
    public void RunCombat(MapIdentifier map)
    {
        var now = _world.ServerTime;
        var enemies = _world.EnemiesOn(map);
        foreach (var enemy in enemies.Where(e => !e.Alive && e.RespawnAt <= now))
        {
            enemy.RespawnAt = 0;
            enemy.Life = enemy.MaxLife;
        }

        foreach (var session in _world.SessionsOn(map).ToList())
        {
            var character = session.Character;
            if (character.IsDead) continue;

            if (character.InvincibleUntil <= now && enemies.FirstOrDefault(e => e.Alive && Touches(character.Position, e)) is { } enemy)
                DamagePlayer(session, enemy);
            else if (character.NextRecovery <= now)
                Recover(session);
        }
    }

    private static bool Touches(Vector2 player, WorldEnemy enemy)
    {
        var radius = EnemyKinds.Radius(enemy.Kind);
        return Math.Abs(player.X - enemy.Center.X) < radius + PlayerHalfWidth && Math.Abs(player.Y - enemy.Center.Y) < radius + PlayerHalfHeight;
    }

    /// <summary>An enemy's touch: the damage after the player's defense (DamageCalculator), then a short while unhurt; at no life the player dies.</summary>
    private void DamagePlayer(Session session, WorldEnemy enemy)
    {
        var character = session.Character;
        var stats = character.Stats;
        var reduction = (float)stats.BonusEffects.GetValueOrDefault(StatModifier.DamageReductionPercent);
        var attack = EnemyKinds.Attack(enemy.Kind) * (session.DungeonRun is { } run ? Adjustment(run).AttackMultiplier : 1);
        var damage = Math.Min(character.Life, DamageCalculator.GetDamageOnPlayer((int)attack, stats.Defense, reduction));
        var now = _world.ServerTime;

        character.Life -= damage;
        character.InvincibleUntil = now + PlayerData.DamageInvincibilityDuration * Second;
        character.NextRecovery = now + PlayerData.DefaultRecoveryFrequency * Second;
        Send(session, "ReceivePlayerDamaged", damage, enemy.Center.X, enemy.Center.Y);
        Send(session, "ReceivePlayerLifeChanged", character.Life, 0);

        if (character.Life > 0) return;

        character.IsDead = true;
        Send(session, "ReceivePlayerDied");
        SendToOthersOnMap(session, "ReceiveOtherPlayerDied", session.PlayerId);
    }

    /// <summary>Every so often a living player gets back a share of its life and mana (PlayerData's recovery).</summary>
    private void Recover(Session session)
    {
        var character = session.Character;
        character.NextRecovery = _world.ServerTime + PlayerData.DefaultRecoveryFrequency * Second;
        if (character.Life < character.MaxLife)
        {
            character.Life = Math.Min(character.MaxLife, character.Life + Math.Max(1, character.MaxLife * PlayerData.DefaultLifeRecoveryPercent / 100));
            Send(session, "ReceivePlayerLifeChanged", character.Life, 0);
        }

        if (character.Mana < character.MaxMana)
        {
            character.Mana = Math.Min(character.MaxMana, character.Mana + Math.Max(1, character.MaxMana * PlayerData.DefaultManaRecoveryPercent / 100));
            Send(session, "ReceivePlayerManaChanged", character.Mana, 0);
        }
    }
}
