// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class RayCast2D : Node2D
{
    public Vector2 TargetPosition { get; set; }
    public void ForceRaycastUpdate() => throw new NotImplementedException();
    public GodotObject GetCollider() => throw new NotImplementedException();
    public Vector2 GetCollisionNormal() => throw new NotImplementedException();
    public Vector2 GetCollisionPoint() => throw new NotImplementedException();
    public bool IsColliding() => throw new NotImplementedException();
    public void SetTargetPosition(Vector2 localPoint) => TargetPosition = localPoint;
}
