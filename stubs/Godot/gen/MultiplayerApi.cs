// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class MultiplayerApi : RefCounted
{
    public MultiplayerPeer MultiplayerPeer { get; set; }
    public int GetUniqueId() => throw new NotImplementedException();
    public void SetMultiplayerPeer(MultiplayerPeer peer) => throw new NotImplementedException();

    public enum RpcMode : long
    {
        AnyPeer = 1,
        Authority = 2,
    }
}
