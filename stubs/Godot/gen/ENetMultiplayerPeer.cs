// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ENetMultiplayerPeer : MultiplayerPeer
{
    public Error CreateClient(string address, int port, int channelCount = 0, int inBandwidth = 0, int outBandwidth = 0, int localPort = 0) => throw new NotImplementedException();
    public ENetConnection GetHost() => throw new NotImplementedException();
}
