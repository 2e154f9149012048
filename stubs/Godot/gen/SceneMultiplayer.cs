// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class SceneMultiplayer : MultiplayerApi
{
    public event SceneMultiplayer.PeerAuthenticatingEventHandler PeerAuthenticating;
    public event SceneMultiplayer.PeerAuthenticationFailedEventHandler PeerAuthenticationFailed;
    public Error CompleteAuth(int id) => throw new NotImplementedException();
    public Error SendAuth(int id, byte[] data) => throw new NotImplementedException();
    public Error SendAuth(int id, ReadOnlySpan<byte> data) => throw new NotImplementedException();
    public void SetAuthCallback(Callable callback) => throw new NotImplementedException();

    public delegate void PeerAuthenticatingEventHandler(long id);

    public delegate void PeerAuthenticationFailedEventHandler(long id);
}
