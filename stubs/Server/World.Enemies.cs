// Stand-in for the game server: the enemies of each map, kept in memory. A map's enemies stand at
// its enemy spawn markers (the game's own map scene, as the engine stand-in makes it), a few of
// the map's kind at each; they are damaged and killed by the players' attacks and come back a
// while after dying. Their kinds, levels, life and drops are the stand-in's plain choices below,
// named after the game's enemies and items (the game's enemy classes are not in the client).
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

/// <summary>An enemy in the world.</summary>
public sealed class WorldEnemy
{
    public ulong Id;
    public MapIdentifier Map;
    public EnemyIdentifier Kind;
    /// <summary>The middle of its bottom edge, as the world state carries it.</summary>
    public Vector2 Position;
    public int Life;
    public bool Flipped;
    public long HurtUntil;
    /// <summary>When a dead enemy comes back (server time); 0 while it is alive.</summary>
    public long RespawnAt;
    /// <summary>The damage each player has dealt it since it last came back.</summary>
    public readonly Dictionary<long, int> DamageBy = new();

    public bool Alive => RespawnAt == 0;

    public int MaxLife => EnemyKinds.MaxLife(Kind);

    /// <summary>The middle of its collision shape, which sits on its bottom edge.</summary>
    public Vector2 Center => Position - new Vector2(0, EnemyKinds.Radius(Kind));
}

/// <summary>What the stand-in makes of each enemy kind.</summary>
public static class EnemyKinds
{
    public const int MaxSpiritLevel = 3;

    /// <summary>The kinds that roam the maps (bosses, by EnemyData.IsBoss, stay out).</summary>
    public static readonly EnemyIdentifier[] Roaming = Enum.GetValues<EnemyIdentifier>().Where(e => e != EnemyIdentifier.None && !EnemyData.IsBoss(e)).ToArray();

    private static readonly StatModifier[] _spiritStats =
        [StatModifier.MaxLifeFixed, StatModifier.MaxManaFixed, StatModifier.AttackFixed, StatModifier.DefenseFixed, StatModifier.WisdomFixed, StatModifier.DexterityFixed, StatModifier.WillpowerFixed];

    /// <summary>
    /// The kind that lives on a map: on a dungeon stage, the first kind the stage asks to clear
    /// (DungeonData); elsewhere the roaming kinds in turn, by the map's number; none at the hub or in a player's house.
    /// </summary>
    public static EnemyIdentifier? OfMap(MapIdentifier map)
    {
        if (map is MapIdentifier.PlayerHouse or MapIdentifier.Hub or MapIdentifier.None) return null;

        var stage = Enum.GetValues<DungeonIdentifier>().Select(DungeonData.GetDungeonConfiguration).Where(c => c != null)
            .SelectMany(c => c.Stages).OfType<ClearEnemiesStage>().FirstOrDefault(s => s.MapIdentifier == map);
        return stage?.RemainingEnemies.Keys.First() ?? Roaming[(Math.Abs((int)map) + Roaming.Length - 1) % Roaming.Length];
    }

    /// <summary>The enemy's level: its place in the game's list of enemies.</summary>
    public static int Level(EnemyIdentifier kind) => (int)kind;

    public static int MaxLife(EnemyIdentifier kind) => 10 * Level(kind) * (EnemyData.IsBoss(kind) ? 10 : 1);

    public static int Experience(EnemyIdentifier kind) => 10 * Level(kind) * (EnemyData.IsBoss(kind) ? 5 : 1);

    /// <summary>The damage it does to a player it touches, before the player's defense.</summary>
    public static int Attack(EnemyIdentifier kind) => 6 * Level(kind) + 4;

    /// <summary>How fast its spirit follows the player who summoned it.</summary>
    public static int SpiritSpeed(EnemyIdentifier kind) => 80 + 5 * Level(kind);

    /// <summary>The radius of its collision shape (a rectangle counts by half its height).</summary>
    public static float Radius(EnemyIdentifier kind) => EnemyData.GetCollisionShape(kind) switch
    {
        CircleShape2D circle => circle.Radius,
        RectangleShape2D rectangle => rectangle.Size.Y / 2,
        _ => 12,
    };

    /// <summary>The enemy whose spirit an item is (its name is the enemy's and "Spirit", as in Drops).</summary>
    public static EnemyIdentifier OfSpirit(ItemIdentifier spirit) => Enum.Parse<EnemyIdentifier>(spirit.ToString()[..^"Spirit".Length]);

    /// <summary>What it may drop: the material named after it, if the game has one, and its spirit.</summary>
    public static ItemIdentifier[] Drops(EnemyIdentifier kind)
    {
        ItemIdentifier? material = kind switch
        {
            EnemyIdentifier.BabySnail => ItemIdentifier.SnailGoop,
            EnemyIdentifier.Snail => ItemIdentifier.SnailShell,
            EnemyIdentifier.Toad => ItemIdentifier.ToadTongue,
            EnemyIdentifier.Skunk => ItemIdentifier.StinkCloud,
            EnemyIdentifier.Fox or EnemyIdentifier.WhiteFox => ItemIdentifier.MagicFur,
            EnemyIdentifier.Deer => ItemIdentifier.Antler,
            EnemyIdentifier.Boar or EnemyIdentifier.Bat => ItemIdentifier.Fangs,
            EnemyIdentifier.Rat => ItemIdentifier.SlinkyTail,
            EnemyIdentifier.Scorpion => ItemIdentifier.Stinger,
            EnemyIdentifier.Olm => ItemIdentifier.Frills,
            EnemyIdentifier.BabySpider or EnemyIdentifier.Spider => ItemIdentifier.CrystalSpool,
            EnemyIdentifier.GrandBoar => ItemIdentifier.GrandBoarHoof,
            EnemyIdentifier.Hare => ItemIdentifier.HareWool,
            EnemyIdentifier.Owl => ItemIdentifier.OwlOrb,
            EnemyIdentifier.Eagle => ItemIdentifier.EagleFeather,
            EnemyIdentifier.Wolf => ItemIdentifier.Canines,
            _ => null,
        };
        var spirit = Enum.Parse<ItemIdentifier>(kind + "Spirit");
        return material is { } item ? [item, spirit] : [spirit];
    }

    /// <summary>The stat its spirit raises, one more point at each spirit level.</summary>
    public static Dictionary<StatModifier, int>[] SpiritBuffEffects(EnemyIdentifier kind) =>
        Enumerable.Range(1, MaxSpiritLevel).Select(level => new Dictionary<StatModifier, int> { [_spiritStats[(int)kind % _spiritStats.Length]] = level }).ToArray();
}

public sealed partial class World
{
    private const int EnemiesPerMarker = 3;
    private const float EnemySpacing = 60;

    private readonly Dictionary<MapIdentifier, List<WorldEnemy>> _enemies = new();
    private readonly Dictionary<MapIdentifier, Map> _maps = new();
    private ulong _lastEnemyId;

    /// <summary>The game's scene of a map, as the engine stand-in makes it (kept out of the tree): where its portals and markers are.</summary>
    public Map MapScene(MapIdentifier map)
    {
        if (!_maps.TryGetValue(map, out var scene))
            _maps[map] = scene = MapData.GetMapByIdentifier(map)?.Instantiate<Map>();

        return scene;
    }

    /// <summary>The enemies of a map, alive or waiting to come back; placed when the map is first visited.</summary>
    public List<WorldEnemy> EnemiesOn(MapIdentifier map)
    {
        if (_enemies.TryGetValue(map, out var enemies)) return enemies;

        _enemies[map] = enemies = new List<WorldEnemy>();
        if (EnemyKinds.OfMap(map) is not { } kind || MapScene(map) is not { } scene) return enemies;

        foreach (var marker in scene.GetEnemySpawnData())
        {
            for (var i = 0; i < EnemiesPerMarker * marker.InitialCapacity; i++)
            {
                var position = marker.GlobalPosition + new Vector2((i - (EnemiesPerMarker - 1) / 2f) * EnemySpacing, 0);
                enemies.Add(new WorldEnemy { Id = ++_lastEnemyId, Map = map, Kind = kind, Position = position, Life = EnemyKinds.MaxLife(kind), Flipped = i % 2 == 1 });
            }
        }

        return enemies;
    }

    /// <summary>The enemies of a map as the world state carries them (the living ones), after the map's time has run on.</summary>
    private Dictionary<ulong, EnemyProperties> EnemyStates(MapIdentifier map)
    {
        Rpc.RunCombat(map);
        var now = ServerTime;
        return EnemiesOn(map).Where(e => e.Alive).ToDictionary(e => e.Id, e => new EnemyProperties
        {
            EncodedEnemyData = EnemyData.GetEncodedEnemyValues(e.Flipped, e.HurtUntil > now ? EnemyAnimation.Hurt : EnemyAnimation.Idle, e.Kind, StatusAffliction.None, Phase.One),
            Life = e.Life,
            GlobalPositionX = e.Position.X,
            GlobalPositionY = e.Position.Y,
        });
    }
}
