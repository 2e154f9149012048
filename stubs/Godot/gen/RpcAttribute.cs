// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class RpcAttribute : Attribute
{
    public RpcAttribute(MultiplayerApi.RpcMode mode = MultiplayerApi.RpcMode.Authority) { }
    public bool CallLocal { get; set; }
    public MultiplayerApi.RpcMode Mode => throw new NotImplementedException();
    public int TransferChannel { get; set; }
    public MultiplayerPeer.TransferModeEnum TransferMode { get; set; }
}
