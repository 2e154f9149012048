// Stand-in for the Godot engine: high-level multiplayer over real loopback connections (TCP in
// place of ENet; every message is reliable and ordered, so transfer modes and channels don't
// change delivery, and there is no compression). An RPC runs the [Rpc] method of that name on the
// node at the same path on the other side. SceneMultiplayer's authentication works as Godot's:
// with an auth callback set, a new peer is authenticating until both sides call CompleteAuth,
// then it is connected; without one it is connected at once.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Godot;

[AttributeUsage(AttributeTargets.Method)]
public class RpcAttribute : Attribute
{
    public RpcAttribute(MultiplayerApi.RpcMode mode = MultiplayerApi.RpcMode.Authority) => Mode = mode;

    public bool CallLocal { get; set; }

    public MultiplayerApi.RpcMode Mode { get; }

    public int TransferChannel { get; set; }

    /// <summary>
    /// Left unset, this defaults to Unreliable, whereas Godot's attribute defaults to Reliable;
    /// every message here is delivered reliably and in order either way.
    /// </summary>
    public MultiplayerPeer.TransferModeEnum TransferMode { get; set; }
}

public class PacketPeer : RefCounted
{
}

public class MultiplayerPeer : PacketPeer
{
    public event PeerConnectedEventHandler PeerConnected;
    public event PeerDisconnectedEventHandler PeerDisconnected;

    public delegate void PeerConnectedEventHandler(long id);
    public delegate void PeerDisconnectedEventHandler(long id);

    public virtual void Close() { }

    internal virtual int UniqueId => 0;

    internal virtual IEnumerable<int> Peers => [];

    /// <summary>Sends a message to one peer (0: every peer).</summary>
    internal virtual void Send(int peer, byte[] message) { }

    /// <summary>Messages received since the last poll: sender and bytes.</summary>
    internal virtual IEnumerable<(int Peer, byte[] Message)> Receive() => [];

    internal void RaisePeerConnected(long id) => PeerConnected?.Invoke(id);

    internal void RaisePeerDisconnected(long id) => PeerDisconnected?.Invoke(id);

    public enum TransferModeEnum : long
    {
        Unreliable = 0,
        UnreliableOrdered = 1,
        Reliable = 2,
    }
}

public class ENetConnection : RefCounted
{
    /// <summary>The stand-in's connection is not compressed; the mode is accepted.</summary>
    public void Compress(CompressionMode mode) { }

    public enum CompressionMode : long
    {
        Zlib = 3,
    }
}

public class ENetMultiplayerPeer : MultiplayerPeer
{
    private const byte AssignId = 0;

    private readonly ConcurrentQueue<(int Peer, byte[] Message)> _incoming = new();
    private readonly ConcurrentQueue<(int Peer, bool Connected, TcpClient Client)> _connections = new();
    private readonly ConcurrentDictionary<int, TcpClient> _clients = new();
    private TcpListener _listener;
    private int _uniqueId;
    private volatile bool _closed;

    public ENetConnection Host { get; } = new();

    public ENetConnection GetHost() => Host;

    internal override int UniqueId => _uniqueId;

    internal override IEnumerable<int> Peers => _clients.Keys;

    /// <summary>
    /// The channel, bandwidth and local-port arguments are ignored here, whereas Godot applies them
    /// to the ENet host it creates.
    /// </summary>
    public Error CreateClient(string address, int port, int channelCount = 0, int inBandwidth = 0, int outBandwidth = 0, int localPort = 0)
    {
        _closed = false;
        new Thread(() =>
        {
            try
            {
                var client = new TcpClient();
                client.Connect(address, port);
                _clients[1] = client;
                Read(1, client, true);
            }
            catch (Exception)
            {
                _connections.Enqueue((1, false, null));
            }
        }) { IsBackground = true }.Start();

        return Error.Ok;
    }

    public Error CreateServer(int port, int maxClients = 32, int maxChannels = 0, int inBandwidth = 0, int outBandwidth = 0)
    {
        _uniqueId = 1;
        // The server listens on loopback only, and maxClients is never checked. Godot's ENet
        // server binds to all addresses by default and refuses peers beyond the limit. If the port
        // is taken, Godot's CreateServer returns an error; here TcpListener.Start throws instead.
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        new Thread(() =>
        {
            while (!_closed)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }

                var id = Random.Shared.Next(2, int.MaxValue);
                _clients[id] = client;
                Write(client, [AssignId, .. BitConverter.GetBytes(id)]);
                _connections.Enqueue((id, true, client));
                new Thread(() => Read(id, client, false)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();

        return Error.Ok;
    }

    /// <summary>Closes every connection; as in Godot, no peer_disconnected is raised for them.</summary>
    public override void Close()
    {
        _closed = true;
        _listener?.Stop();
        foreach (var client in _clients.Values) client.Close();
        _clients.Clear();
        _uniqueId = 0;
    }

    internal override void Send(int peer, byte[] message)
    {
        foreach (var (id, client) in _clients.ToArray())
        {
            if (peer != 0 && id != peer) continue;

            try { Write(client, message); }
            catch (Exception) { Drop(id, client); }
        }
    }

    internal override IEnumerable<(int Peer, byte[] Message)> Receive()
    {
        while (_connections.TryDequeue(out var change))
        {
            if (change.Connected) RaisePeerConnected(change.Peer);
            // A connection that has since been replaced (a reconnect) is not dropped again.
            else if (_clients.TryGetValue(change.Peer, out var client) && (change.Client == null || change.Client == client) && _clients.TryRemove(change.Peer, out _))
            {
                client.Close();
                RaisePeerDisconnected(change.Peer);
            }
        }

        while (_incoming.TryDequeue(out var message)) yield return message;
    }

    /// <summary>Closes the connection to one peer (that connection only, where given).</summary>
    internal void Drop(int id, TcpClient connection = null) => _connections.Enqueue((id, false, connection));

    private void Read(int id, TcpClient client, bool isClient)
    {
        try
        {
            var reader = new BinaryReader(client.GetStream());
            while (!_closed)
            {
                var message = reader.ReadBytes(reader.ReadInt32());
                if (isClient && message.Length == 5 && message[0] == AssignId)
                {
                    _uniqueId = BitConverter.ToInt32(message, 1);
                    _connections.Enqueue((1, true, client));
                    continue;
                }

                _incoming.Enqueue((id, message));
            }
        }
        catch (Exception)
        {
            if (!_closed) Drop(id, client);
        }
    }

    private static void Write(TcpClient client, byte[] message)
    {
        lock (client)
        {
            var stream = client.GetStream();
            stream.Write(BitConverter.GetBytes(message.Length));
            stream.Write(message);
        }
    }
}

public class MultiplayerApi : RefCounted
{
    private protected const byte RpcMessage = 1;
    private protected const byte AuthMessage = 2;
    private protected const byte AuthCompleteMessage = 3;

    private MultiplayerPeer _peer;

    public event PeerConnectedEventHandler PeerConnected;
    public event PeerDisconnectedEventHandler PeerDisconnected;

    public delegate void PeerConnectedEventHandler(long id);
    public delegate void PeerDisconnectedEventHandler(long id);

    public MultiplayerPeer MultiplayerPeer
    {
        get => _peer;
        set
        {
            if (_peer != null)
            {
                _peer.PeerConnected -= OnPeerConnected;
                _peer.PeerDisconnected -= OnPeerDisconnected;
            }

            _peer = value;
            ForgetPeers();
            if (_peer != null)
            {
                _peer.PeerConnected += OnPeerConnected;
                _peer.PeerDisconnected += OnPeerDisconnected;
            }
        }
    }

    /// <summary>The peer whose RPC is running (0 outside an RPC).</summary>
    internal int RemoteSender { get; private set; }

    public int GetUniqueId() => _peer?.UniqueId ?? 1;

    public int GetRemoteSenderId() => RemoteSender;

    public void SetMultiplayerPeer(MultiplayerPeer peer) => MultiplayerPeer = peer;

    private protected virtual void OnPeerConnected(long id) => RaiseConnected(id);

    /// <summary>A new (or no) peer: the old one's peers are forgotten, without signals.</summary>
    private protected virtual void ForgetPeers() { }

    private protected virtual void OnPeerDisconnected(long id) => PeerDisconnected?.Invoke(id);

    private protected void RaiseConnected(long id) => PeerConnected?.Invoke(id);

    internal Error SendRpc(long peerId, Node node, StringName method, Variant[] args)
    {
        if (_peer == null) return Error.Unconfigured;

        using var buffer = new MemoryStream();
        using var writer = new BinaryWriter(buffer);
        writer.Write(RpcMessage);
        writer.Write(node.GetPathText());
        writer.Write(method.ToString());
        writer.Write(args.Length);
        foreach (var arg in args) WriteValue(writer, arg.Obj);

        _peer.Send((int)peerId, buffer.ToArray());
        return Error.Ok;
    }

    /// <summary>Handles what the peer has received: connections, then messages in order.</summary>
    internal void Poll()
    {
        if (_peer == null) return;

        foreach (var (peer, message) in _peer.Receive()) Handle(peer, message);
        CheckTimeouts();
    }

    private protected virtual void CheckTimeouts() { }

    private protected virtual void Handle(int peer, byte[] message)
    {
        if (message[0] == RpcMessage && Accepts(peer)) RunRpc(peer, message);
    }

    /// <summary>Whether RPCs from a peer run (SceneMultiplayer: once it is authenticated).</summary>
    private protected virtual bool Accepts(int peer) => true;

    private void RunRpc(int peer, byte[] message)
    {
        using var reader = new BinaryReader(new MemoryStream(message, 1, message.Length - 1));
        var path = reader.ReadString();
        var name = reader.ReadString();
        var args = new object[reader.ReadInt32()];
        for (var i = 0; i < args.Length; i++) args[i] = ReadValue(reader);

        var node = SceneTree.Current?.Root.GetNodeOrNull(path);
        // The method is matched by name, by having an RpcAttribute and by its argument count, but
        // the attribute's Mode is never checked. An Authority method therefore runs when any peer
        // calls it, whereas Godot accepts such a call only from the node's multiplayer authority.
        var method = node?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == name && m.IsDefined(typeof(RpcAttribute)) && m.GetParameters().Length == args.Length);
        if (method == null)
        {
            GD.PrintErr($"RPC {name} with {args.Length} arguments not found on {path}");
            return;
        }

        var parameters = method.GetParameters();
        var values = args.Select((arg, i) => Variant.Convert(arg, parameters[i].ParameterType)).ToArray();

        RemoteSender = peer;
        try { method.Invoke(node, values); }
        catch (TargetInvocationException exception) { GD.PrintErr($"RPC {name} failed: {exception.InnerException}"); }
        finally { RemoteSender = 0; }
    }

    private protected static void WriteValue(BinaryWriter writer, object value)
    {
        switch (value)
        {
            case null: writer.Write((byte)0); break;
            case bool b: writer.Write((byte)1); writer.Write(b); break;
            case double d: writer.Write((byte)3); writer.Write(d); break;
            case float f: writer.Write((byte)3); writer.Write((double)f); break;
            case string s: writer.Write((byte)4); writer.Write(s); break;
            case StringName n: writer.Write((byte)4); writer.Write(n.ToString()); break;
            case byte[] bytes: writer.Write((byte)6); writer.Write(bytes.Length); writer.Write(bytes); break;
            case Vector2 v: writer.Write((byte)7); writer.Write(v.X); writer.Write(v.Y); break;
            case ulong u: writer.Write((byte)2); writer.Write(unchecked((long)u)); break;
            case Enum e: writer.Write((byte)2); writer.Write(Convert.ToInt64(e)); break;
            case IConvertible number: writer.Write((byte)2); writer.Write(Convert.ToInt64(number)); break;
            // Only null, bool, numbers, enums, strings, string names, byte arrays and Vector2 can
            // be sent. Arrays, dictionaries and other Variant types, which Godot's RPCs carry,
            // throw here.
            default: throw new ArgumentException($"A {value.GetType().Name} can't travel in an RPC");
        }
    }

    private protected static object ReadValue(BinaryReader reader) => reader.ReadByte() switch
    {
        0 => null,
        1 => reader.ReadBoolean(),
        2 => reader.ReadInt64(),
        3 => reader.ReadDouble(),
        4 => reader.ReadString(),
        6 => reader.ReadBytes(reader.ReadInt32()),
        7 => new Vector2(reader.ReadSingle(), reader.ReadSingle()),
        var tag => throw new InvalidDataException($"Unknown value tag {tag}"),
    };

    /// <summary>
    /// Godot's enum also has Disabled (0), which this stub lacks.
    /// </summary>
    public enum RpcMode : long
    {
        AnyPeer = 1,
        Authority = 2,
    }
}

public class SceneMultiplayer : MultiplayerApi
{
    private readonly HashSet<long> _authenticated = new();
    private readonly HashSet<long> _completedHere = new();
    private readonly HashSet<long> _completedThere = new();
    private readonly Dictionary<long, double> _authStarted = new();

    public event PeerAuthenticatingEventHandler PeerAuthenticating;
    public event PeerAuthenticationFailedEventHandler PeerAuthenticationFailed;

    public delegate void PeerAuthenticatingEventHandler(long id);
    public delegate void PeerAuthenticationFailedEventHandler(long id);

    public Callable AuthCallback { get; set; }

    /// <summary>Seconds a peer may take to authenticate before it is dropped.</summary>
    public double AuthTimeout { get; set; } = 3;

    public void SetAuthCallback(Callable callback) => AuthCallback = callback;

    /// <summary>
    /// This always returns Ok and sends whatever the peer's state, and an id of 0 reaches every
    /// peer. Godot refuses to send auth data to a peer that is not authenticating.
    /// </summary>
    public Error SendAuth(int id, byte[] data)
    {
        MultiplayerPeer?.Send(id, [AuthMessage, .. data]);
        return Error.Ok;
    }

    /// <summary>
    /// This always returns Ok, even for a peer that is not authenticating or was already completed
    /// here, where Godot returns an error.
    /// </summary>
    public Error CompleteAuth(int id)
    {
        _completedHere.Add(id);
        MultiplayerPeer?.Send(id, [AuthCompleteMessage]);
        TryFinish(id);
        return Error.Ok;
    }

    private protected override void OnPeerConnected(long id)
    {
        if (AuthCallback.Delegate == null)
        {
            _authenticated.Add(id);
            RaiseConnected(id);
            return;
        }

        _authStarted[id] = Environment.TickCount64 / 1000d;
        PeerAuthenticating?.Invoke(id);
    }

    private protected override void ForgetPeers()
    {
        _authenticated.Clear();
        _completedHere.Clear();
        _completedThere.Clear();
        _authStarted.Clear();
    }

    private protected override void OnPeerDisconnected(long id)
    {
        // A peer that drops while it is still authenticating is forgotten here without raising
        // PeerAuthenticationFailed, whereas Godot raises that signal for it.
        _authStarted.Remove(id);
        _completedHere.Remove(id);
        _completedThere.Remove(id);
        if (_authenticated.Remove(id)) base.OnPeerDisconnected(id);
    }

    private protected override bool Accepts(int peer) => _authenticated.Contains(peer);

    private protected override void Handle(int peer, byte[] message)
    {
        switch (message[0])
        {
            case AuthMessage:
                AuthCallback.Delegate?.DynamicInvoke((long)peer, message[1..]);
                break;
            case AuthCompleteMessage:
                _completedThere.Add(peer);
                TryFinish(peer);
                break;
            default:
                base.Handle(peer, message);
                break;
        }
    }

    private protected override void CheckTimeouts()
    {
        foreach (var (id, started) in _authStarted.ToList())
        {
            if (Environment.TickCount64 / 1000d - started < AuthTimeout) continue;

            _authStarted.Remove(id);
            // Here the timed-out peer is only reported and stays connected, whereas Godot also
            // disconnects it.
            PeerAuthenticationFailed?.Invoke(id);
        }
    }

    private void TryFinish(long id)
    {
        if (!_completedHere.Contains(id) || !_completedThere.Contains(id) || !_authStarted.Remove(id)) return;

        _authenticated.Add(id);
        RaiseConnected(id);
    }
}
