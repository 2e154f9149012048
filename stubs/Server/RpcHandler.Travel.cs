// Stand-in for the game server: travel. The map scenes' portal layout is not here, so where a
// portal is and leads is the stand-in's plain choice from its identifier, <Map>_<n>: it stands on
// that map (the cave dungeon's maps are CaveMine*, its portals CaveDungeon*). A map's last portal
// leads on to the next map in the list of portals (the last map's to the first), arriving at that
// map's first portal; its other portals lead back to the map before, arriving at that map's last
// portal. The hub's portals lead to their region's base map, arriving at its last portal; the
// house's entry stands on the hub and leads into the player's own house, whose exit leads back to
// it. The house shortcut's teleport takes a player home, or out of a dungeon.
//
// Dungeons (DungeonData's configurations): arriving at a dungeon's entrance registers the player
// (a party of one, ready) and activates the dungeon, in regular mode; until its first stage the
// player may switch hardcore mode, which the stand-in unlocks for everyone (it keeps no record of
// past runs) and in which the enemies hit harder. Each stage map is a stage: its kills count down
// the stage's enemies, and its portals on stay shut until the stage is cleared.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class RpcHandler
{
    /// <summary>The numbered portals of each map, maps in the order of their first portal.</summary>
    private static readonly List<(MapIdentifier Map, List<PortalIdentifier> Portals)> _portalChain =
        Enum.GetValues<PortalIdentifier>().OrderBy(p => (int)p).Where(p => p > PortalIdentifier.Unknown && p.ToString().Contains('_'))
            .GroupBy(p => MapOfPortal(p)).Where(g => g.Key != null).Select(g => (g.Key.Value, g.ToList())).ToList();

    /// <summary>The map a portal stands on; null for none.</summary>
    private static MapIdentifier? MapOfPortal(PortalIdentifier portal)
    {
        var name = portal.ToString();
        if (portal == PortalIdentifier.PlayerHouseExit) return MapIdentifier.PlayerHouse;
        if (portal == PortalIdentifier.PlayerHouseEntry || name.StartsWith("Hub")) return MapIdentifier.Hub;

        var map = name.Contains('_') ? name[..name.LastIndexOf('_')].Replace("CaveDungeon", "CaveMine") : name;
        return Enum.TryParse<MapIdentifier>(map, out var identifier) ? identifier : null;
    }

    /// <summary>Where a portal leads: the map, and the portal there that the player arrives at.</summary>
    private static (MapIdentifier Map, PortalIdentifier Arrival)? PortalDestination(PortalIdentifier portal)
    {
        switch (portal)
        {
            case PortalIdentifier.PlayerHouseEntry: return (MapIdentifier.PlayerHouse, PortalIdentifier.PlayerHouseExit);
            case PortalIdentifier.PlayerHouseExit: return (MapIdentifier.Hub, PortalIdentifier.PlayerHouseEntry);
        }

        if (portal.ToString().StartsWith("Hub") && Enum.TryParse<RegionIdentifier>(portal.ToString()[3..], out var region))
        {
            var baseMap = _portalChain.Select(m => MapData.GetRespawnMapByActiveMap(m.Map)).First(m => MapData.GetRegionIdentifierByMapIdentifier(m) == region);
            return (baseMap, _portalChain.First(m => m.Map == baseMap).Portals[^1]);
        }

        var index = _portalChain.FindIndex(m => m.Portals.Contains(portal));
        if (index < 0) return null;

        var on = _portalChain[index].Portals[^1] == portal || index == 0;
        var next = on ? _portalChain[(index + 1) % _portalChain.Count] : _portalChain[index - 1];
        return (next.Map, on ? next.Portals[0] : next.Portals[^1]);
    }

    /// <summary>Through a portal of the player's map to where it leads; any other portal is refused.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePortalEntryRequest(int portal)
    {
        var session = Caller;
        if (session == null) return;

        var portalIdentifier = (PortalIdentifier)portal;
        if (session.Character.IsDead || MapOfPortal(portalIdentifier) != session.Character.Map || !PortalOpen(session, portalIdentifier) ||
            PortalDestination(portalIdentifier) is not { } destination)
        {
            Send(session, "ReceivePlayerPortalEntryFailed");
            return;
        }

        Travel(session, destination.Map, destination.Arrival, session);
    }

    /// <summary>The house shortcut: home to the player's own house, or out of a dungeon to the region's respawn map.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerTeleportRequested()
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        if (character.IsDead || (character.Map == MapIdentifier.PlayerHouse && session.HouseOwner == session))
        {
            Send(session, "ReceivePlayerActionFailed", (int)PlayerAction.Teleport, (int)PlayerActionFailureReason.InvalidTeleport);
            return;
        }

        if (DungeonOf(character.Map) != DungeonIdentifier.None)
        {
            Travel(session, MapData.GetRespawnMapByActiveMap(character.Map), null);
            return;
        }

        Travel(session, MapIdentifier.PlayerHouse, PortalIdentifier.PlayerHouseExit, session);
    }

    /// <summary>Puts the player on a map (in a house, the owner's), at a portal of it or at its spawn marker, with what lies there.</summary>
    private void Travel(Session session, MapIdentifier map, PortalIdentifier? arrival, Session houseOwner = null)
    {
        if (map == MapIdentifier.PlayerHouse)
        {
            // Those it leaves see it go before it moves to the other house.
            SendToOthersOnMap(session, "ReceiveOtherPlayerDespawnNotice", session.PlayerId);
            session.HouseOwner = houseOwner;
        }

        var position = arrival is { } portal ? _world.MapScene(map)?.Portals.FirstOrDefault(p => p.Identifier == portal)?.SpawnPosition : null;
        EnterMap(session, map, position ?? SpawnPosition(map));
        // Unhurt for a moment on arrival, while the client still reports where it was before.
        session.Character.InvincibleUntil = _world.ServerTime + PlayerData.DamageInvincibilityDuration * Second;
        Send(session, "ReceiveDroppedItems", Pack(DropsOn(map)));
        SendHouse(session);
        EnteredMap(session);
    }

    private static readonly DungeonStatAdjustment _regularMode = new() { AttackMultiplier = 1, BossLifeMultiplier = 1, DamageReductionMultiplier = 1, EnemyLifeMultiplier = 1 };
    private static readonly DungeonStatAdjustment _hardcoreMode = new() { AttackMultiplier = 1.5f, BossLifeMultiplier = 1, DamageReductionMultiplier = 1.5f, EnemyLifeMultiplier = 1 };

    /// <summary>The dungeon a map belongs to (its entrance or a stage).</summary>
    private static DungeonIdentifier DungeonOf(MapIdentifier map) =>
        Enum.GetValues<DungeonIdentifier>().FirstOrDefault(d => DungeonData.GetDungeonConfiguration(d) is { } c && (c.EntranceMapIdentifier == map || c.Stages.Any(s => s.MapIdentifier == map)));

    private static DungeonStatAdjustment Adjustment(DungeonRun run) => run.Hardcore ? _hardcoreMode : _regularMode;

    /// <summary>On a dungeon stage, the way on (the map's last portal) stays shut until the stage is cleared.</summary>
    private static bool PortalOpen(Session session, PortalIdentifier portal) =>
        session.DungeonRun?.StageIndex is not (>= 0 and var index) || session.DungeonRun.Stages[index].IsCompleted ||
        _portalChain.FirstOrDefault(m => m.Map == session.Character.Map).Portals?.LastOrDefault() != portal;

    /// <summary>A dungeon's entrance registers and activates the player's run; a stage map enters its stage; any other map ends the run.</summary>
    private void EnteredMap(Session session)
    {
        var map = session.Character.Map;
        var dungeon = DungeonOf(map);
        if (dungeon == DungeonIdentifier.None)
        {
            session.DungeonRun = null;
            return;
        }

        var configuration = DungeonData.GetDungeonConfiguration(dungeon);
        var run = session.DungeonRun ??= new DungeonRun { Stages = configuration.Stages };
        if (map == configuration.EntranceMapIdentifier)
        {
            Send(session, "ReceiveDungeonRegistrationChanged", 1, 1, run.Hardcore, true);
            Send(session, "ReceiveDungeonActivated", (int)map, Pack(Adjustment(run)));
            return;
        }

        run.StageIndex = run.Stages.FindIndex(s => s.MapIdentifier == map);
        Send(session, "ReceiveDungeonStageEntered", run.StageIndex, Pack(run.Stages[run.StageIndex]));
    }

    /// <summary>Hardcore mode on or off, before the run's first stage.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveDungeonHardcoreModeRequest(bool enabled)
    {
        var session = Caller;
        if (session?.DungeonRun is not { } run) return;

        if (run.StageIndex < 0) run.Hardcore = enabled;
        Send(session, "ReceiveDungeonHardcoreModeChanged", run.Hardcore, true, Pack(Adjustment(run)));
    }

    /// <summary>A kill on the stage the player is on counts down its enemies; the last one clears it.</summary>
    private void CountKillForDungeon(Session session, WorldEnemy enemy)
    {
        if (session.DungeonRun is not { StageIndex: >= 0 } run || run.Stages[run.StageIndex] is not ClearEnemiesStage stage ||
            stage.MapIdentifier != enemy.Map || stage.IsCompleted || stage.RemainingEnemies.GetValueOrDefault(enemy.Kind) <= 0) return;

        stage.RemainingEnemies[enemy.Kind]--;
        stage.IsCompleted = stage.RemainingEnemies.Values.All(count => count == 0);
        Send(session, "ReceiveDungeonStageUpdated", Pack<DungeonStage>(stage));
    }
}
