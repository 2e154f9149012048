// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class MultiplayerPeer : PacketPeer
{
    public event MultiplayerPeer.PeerConnectedEventHandler PeerConnected;
    public event MultiplayerPeer.PeerDisconnectedEventHandler PeerDisconnected;
    public void Close() => throw new NotImplementedException();

    public delegate void PeerConnectedEventHandler(long id);

    public delegate void PeerDisconnectedEventHandler(long id);

    public enum TransferModeEnum : long
    {
        Reliable = 2,
        Unreliable = 0,
        UnreliableOrdered = 1,
    }
}
