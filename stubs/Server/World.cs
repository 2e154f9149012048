// Stand-in for the game server: the world. It runs on the engine stand-in's tree and multiplayer,
// with the server's RpcHandler at /root/RpcHandler, and checks each connecting peer's token
// (SceneMultiplayer's authentication) before it may select a character. About 20 times a second
// every player gets the world state of its map.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Godot;
using MemoryPack;

namespace Server;

/// <summary>A player in the world: a connected peer playing one character.</summary>
public sealed partial class Session
{
    public long PlayerId;
    public Account Account;
    public Character Character;
    public PlayerFaceAnimation FaceAnimation;
    public PlayerBodyAnimation BodyAnimation = PlayerBodyAnimation.Idle;
    public PlayerOrientation Orientation;
    public bool IsCrouching;
    public bool IsActive = true;
}

public sealed partial class World
{
    private const double WorldStateInterval = 0.05;

    private readonly Stopwatch _clock = Stopwatch.StartNew();
    private readonly ENetMultiplayerPeer _peer = new();
    private readonly SceneMultiplayer _multiplayer;
    private readonly Dictionary<long, Account> _authenticated = new();

    public World(Store store, int port)
    {
        Store = store;
        Tree = new SceneTree();
        Rpc = new RpcHandler(this) { Name = "RpcHandler" };
        Tree.Root.AddChild(Rpc);

        _multiplayer = (SceneMultiplayer)Tree.Multiplayer;
        _multiplayer.SetAuthCallback(Callable.From<long, byte[]>(OnAuthenticationData));
        _multiplayer.PeerDisconnected += OnPeerDisconnected;
        _peer.CreateServer(port);
        _multiplayer.SetMultiplayerPeer(_peer);
    }

    public Store Store { get; }

    public SceneTree Tree { get; }

    public RpcHandler Rpc { get; }

    public Dictionary<long, Session> Sessions { get; } = new();

    /// <summary>The server's clock in microseconds, as the client's time sync reads it.</summary>
    public long ServerTime => _clock.Elapsed.Ticks / 10;

    public Account AuthenticatedAccount(long peer) => _authenticated.GetValueOrDefault(peer);

    public IEnumerable<Session> SessionsOn(MapIdentifier map) => Sessions.Values.Where(s => s.Character.Map == map);

    public Session FindSession(long playerId) => Sessions.GetValueOrDefault(playerId);

    public void Run()
    {
        var last = _clock.Elapsed.TotalSeconds;
        var nextWorldState = last;
        while (true)
        {
            var now = _clock.Elapsed.TotalSeconds;
            lock (Store.Lock) Tree.Iterate(now - last);
            last = now;

            if (now >= nextWorldState)
            {
                lock (Store.Lock) SendWorldStates();
                nextWorldState = now + WorldStateInterval;
            }

            Thread.Sleep(5);
        }
    }

    /// <summary>The client sends its token; a known token gets the account's role back and completes the handshake.</summary>
    private void OnAuthenticationData(long peer, byte[] data)
    {
        var account = Store.AccountOfToken(MemoryPackSerializer.Deserialize<string>(data));
        if (account == null)
        {
            Console.WriteLine($"game: peer {peer} sent an unknown token");
            _peer.Drop((int)peer);
            return;
        }

        _authenticated[peer] = account;
        var role = account.IsAdmin ? AccountRole.Admin : AccountRole.Player;
        _multiplayer.SendAuth((int)peer, MemoryPackSerializer.Serialize(role));
        _multiplayer.CompleteAuth((int)peer);
    }

    private void OnPeerDisconnected(long peer)
    {
        _authenticated.Remove(peer);
        if (!Sessions.Remove(peer, out var session)) return;

        Console.WriteLine($"game: {session.Character.Name} left");
        Rpc.PlayerLeft(session);
    }

    private void SendWorldStates()
    {
        foreach (var map in Sessions.Values.Select(s => s.Character.Map).Distinct().ToList())
        {
            var players = SessionsOn(map).ToDictionary(s => s.PlayerId, s => new PlayerProperties
            {
                PositionX = s.Character.Position.X,
                PositionY = s.Character.Position.Y,
                FaceAnimation = s.FaceAnimation,
                BodyAnimation = s.BodyAnimation,
                Orientation = s.Orientation,
                IsActive = s.IsActive,
            });
            var playerStates = MemoryPackSerializer.Serialize(players);
            var enemyStates = MemoryPackSerializer.Serialize(EnemyStates(map));

            foreach (var session in SessionsOn(map))
                Rpc.Send(session, "ReceiveWorldState", ServerTime, (int)map, playerStates, enemyStates);
        }
    }
}
