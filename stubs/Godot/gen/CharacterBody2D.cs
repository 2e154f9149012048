// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CharacterBody2D : PhysicsBody2D
{
    public int MaxSlides { get; set; }
    public Vector2 Velocity { get; set; }
    public Vector2 GetVelocity() => Velocity;
    public Vector2 GetWallNormal() => throw new NotImplementedException();
    public bool IsOnFloor() => throw new NotImplementedException();
    public bool IsOnWall() => throw new NotImplementedException();
    public bool MoveAndSlide() => throw new NotImplementedException();
    public void SetMaxSlides(int maxSlides) => MaxSlides = maxSlides;
    public void SetVelocity(Vector2 velocity) => Velocity = velocity;
}
