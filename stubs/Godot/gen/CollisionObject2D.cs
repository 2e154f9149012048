// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CollisionObject2D : Node2D
{
    public uint CollisionLayer { get; set; }
    public uint CollisionMask { get; set; }
    public CollisionObject2D.DisableModeEnum DisableMode { get; set; }
    public uint GetCollisionMask() => CollisionMask;
    public Rid GetRid() => throw new NotImplementedException();
    public void SetCollisionMask(uint mask) => CollisionMask = mask;
    public void SetCollisionMaskValue(int layerNumber, bool value) => throw new NotImplementedException();

    public enum DisableModeEnum : long
    {
        Remove = 0,
    }
}
