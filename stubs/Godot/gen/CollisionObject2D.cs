// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CollisionObject2D : Node2D
{
    public uint CollisionLayer { get; set; }
    public CollisionObject2D.DisableModeEnum DisableMode { get; set; }
    public uint GetCollisionMask() => throw new NotImplementedException();
    public Rid GetRid() => throw new NotImplementedException();
    public void SetCollisionMask(uint mask) => throw new NotImplementedException();
    public void SetCollisionMaskValue(int layerNumber, bool value) => throw new NotImplementedException();

    public enum DisableModeEnum : long
    {
        Remove = 0,
    }
}
