// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class PhysicsServer2D
{
    public static void BodySetState(Rid body, PhysicsServer2D.BodyState state, Variant value) => throw new NotImplementedException();

    public enum BodyState : long
    {
        Transform = 0,
    }
}
