// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class RigidBody2D : PhysicsBody2D
{
    public float AngularVelocity { get; set; }
    public Vector2 LinearVelocity { get; set; }
    public void ApplyCentralForce(Vector2 force) => throw new NotImplementedException();
    public void ApplyCentralImpulse(Vector2? impulse = null) => throw new NotImplementedException();
    public void SetAngularVelocity(float angularVelocity) => AngularVelocity = angularVelocity;
    public void SetLinearVelocity(Vector2 linearVelocity) => LinearVelocity = linearVelocity;
}
