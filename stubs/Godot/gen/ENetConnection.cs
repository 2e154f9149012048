// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ENetConnection : RefCounted
{
    public void Compress(ENetConnection.CompressionMode mode) => throw new NotImplementedException();

    public enum CompressionMode : long
    {
        Zlib = 3,
    }
}
