// Stand-in for the Godot engine: 2D physics, plain. There is no level geometry (the map scenes are
// not here), so a body that moves down stops at the height where code last placed it, which
// stands in for the ground under it; rays hit nothing. A shape is a circle (a rectangle counts by
// its larger half side; no shape counts as 12 pixels), and areas see the bodies and areas whose
// circles overlap theirs, raising the entered and exited signals.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Godot;

public struct Rid
{
    internal long Id;
}

public class CollisionObject2D : Node2D
{
    private const float DefaultRadius = 12f;
    private static long _nextRid;
    private static readonly Dictionary<long, CollisionObject2D> _byRid = new();
    private readonly long _rid = ++_nextRid;

    public CollisionObject2D() => _byRid[_rid] = this;

    public uint CollisionLayer { get; set; } = 1;

    public uint CollisionMask { get; set; } = 1;

    public DisableModeEnum DisableMode { get; set; }

    public uint GetCollisionMask() => CollisionMask;

    public void SetCollisionMask(uint mask) => CollisionMask = mask;

    public void SetCollisionMaskValue(int layerNumber, bool value) =>
        CollisionMask = value ? CollisionMask | 1u << (layerNumber - 1) : CollisionMask & ~(1u << (layerNumber - 1));

    public Rid GetRid() => new() { Id = _rid };

    internal static CollisionObject2D FromRid(Rid rid) => _byRid.GetValueOrDefault(rid.Id);

    /// <summary>The radius of the object's circle: its first shape's, or a small default.</summary>
    internal float Radius
    {
        get
        {
            var shape = Children.OfType<CollisionShape2D>().FirstOrDefault()?.Shape;
            return shape switch
            {
                CircleShape2D circle => circle.Radius,
                RectangleShape2D rectangle => Math.Max(rectangle.Size.X, rectangle.Size.Y) / 2,
                _ => DefaultRadius,
            };
        }
    }

    public enum DisableModeEnum : long
    {
        Remove = 0,
    }
}

public class PhysicsBody2D : CollisionObject2D
{
    /// <summary>The height of the ground under the body: where code last placed it.</summary>
    internal float? FloorY;

    private protected override void OnPlaced() => FloorY = GlobalPosition.Y;

    /// <summary>Moves by a step, stopping at the ground; returns true when the ground stopped it.</summary>
    internal bool MoveBy(Vector2 step)
    {
        FloorY ??= GlobalPosition.Y;
        var next = GlobalPosition + step;
        var landed = next.Y >= FloorY.Value;
        if (landed) next.Y = FloorY.Value;
        MoveTo(next);
        return landed;
    }
}

public class StaticBody2D : PhysicsBody2D
{
}

public class CharacterBody2D : PhysicsBody2D
{
    private bool _onFloor;

    public Vector2 Velocity { get; set; }

    public int MaxSlides { get; set; } = 4;

    public Vector2 GetVelocity() => Velocity;

    public void SetVelocity(Vector2 velocity) => Velocity = velocity;

    public void SetMaxSlides(int maxSlides) => MaxSlides = maxSlides;

    public bool IsOnFloor() => _onFloor;

    public bool IsOnWall() => false;

    public Vector2 GetWallNormal() => Vector2.Zero;

    public bool MoveAndSlide()
    {
        _onFloor = MoveBy(Velocity * (float)SceneTree.PhysicsDelta);
        if (_onFloor && Velocity.Y > 0) Velocity = new Vector2(Velocity.X, 0);
        return _onFloor;
    }
}

public class RigidBody2D : PhysicsBody2D, IEnginePhysics
{
    private const float Gravity = 980f;
    private Vector2 _force;

    public Vector2 LinearVelocity { get; set; }

    public float AngularVelocity { get; set; }

    public void SetLinearVelocity(Vector2 linearVelocity) => LinearVelocity = linearVelocity;

    public void SetAngularVelocity(float angularVelocity) => AngularVelocity = angularVelocity;

    public void ApplyCentralImpulse(Vector2? impulse = null) => LinearVelocity += impulse ?? Vector2.Zero;

    public void ApplyCentralForce(Vector2 force) => _force += force;

    void IEnginePhysics.PhysicsStep(double delta)
    {
        var step = (float)delta;
        LinearVelocity += (_force + new Vector2(0, Gravity)) * step;
        _force = Vector2.Zero;

        // A body that no longer collides with anything (mask 0) flies freely.
        if (CollisionMask == 0) MoveTo(GlobalPosition + LinearVelocity * step);
        else if (MoveBy(LinearVelocity * step)) LinearVelocity = new Vector2(LinearVelocity.X * 0.8f, 0);
    }
}

public class Area2D : CollisionObject2D, IEnginePhysics
{
    private readonly HashSet<CollisionObject2D> _overlapping = new();

    public event BodyEnteredEventHandler BodyEntered;
    public event BodyExitedEventHandler BodyExited;
    public event AreaEnteredEventHandler AreaEntered;
    public event AreaExitedEventHandler AreaExited;

    public delegate void BodyEnteredEventHandler(Node2D body);
    public delegate void BodyExitedEventHandler(Node2D body);
    public delegate void AreaEnteredEventHandler(Area2D area);
    public delegate void AreaExitedEventHandler(Area2D area);

    public bool Monitoring { get; set; } = true;

    public void SetMonitoring(bool enable) => Monitoring = enable;

    public Collections.Array<Area2D> GetOverlappingAreas() => new(_overlapping.OfType<Area2D>());

    void IEnginePhysics.PhysicsStep(double delta)
    {
        var now = Monitoring
            ? Tree.CollisionObjects.Where(other => other != this && !IsAncestorOf(other) && other.IsInsideTree && Overlaps(other)).ToHashSet()
            : new HashSet<CollisionObject2D>();

        foreach (var gone in _overlapping.Where(o => !now.Contains(o)).ToList())
        {
            _overlapping.Remove(gone);
            if (gone is Area2D area) AreaExited?.Invoke(area);
            else BodyExited?.Invoke(gone);
        }

        foreach (var come in now.Where(o => !_overlapping.Contains(o)).ToList())
        {
            _overlapping.Add(come);
            if (come is Area2D area) AreaEntered?.Invoke(area);
            else BodyEntered?.Invoke(come);
        }
    }

    private bool Overlaps(CollisionObject2D other) => GlobalPosition.DistanceTo(other.GlobalPosition) < Radius + other.Radius;

    private bool IsAncestorOf(Node node)
    {
        for (var parent = ParentNode; parent != null; parent = parent.ParentNode)
            if (parent == node) return true;
        return false;
    }
}

/// <summary>Physics work that the engine does for a node every physics tick.</summary>
internal interface IEnginePhysics
{
    void PhysicsStep(double delta);
}

public class CollisionShape2D : Node2D
{
    public Shape2D Shape { get; set; }

    public Shape2D GetShape() => Shape;

    public void SetShape(Shape2D shape) => Shape = shape;
}

public class CollisionPolygon2D : Node2D
{
    public Vector2[] Polygon { get; set; } = [];

    public Vector2[] GetPolygon() => Polygon;
}

public class Shape2D : Resource
{
    public virtual Rect2 GetRect() => new(Vector2.Zero, Vector2.Zero);
}

public class CircleShape2D : Shape2D
{
    public float Radius { get; set; } = 10;

    public void SetRadius(float radius) => Radius = radius;

    public override Rect2 GetRect() => new(new Vector2(-Radius, -Radius), new Vector2(Radius * 2, Radius * 2));
}

public class RectangleShape2D : Shape2D
{
    public Vector2 Size { get; set; } = new(20, 20);

    public void SetSize(Vector2 size) => Size = size;

    public override Rect2 GetRect() => new(-Size / 2, Size);
}

public class RayCast2D : Node2D
{
    public Vector2 TargetPosition { get; set; } = new(0, 50);

    public void SetTargetPosition(Vector2 localPoint) => TargetPosition = localPoint;

    public void ForceRaycastUpdate() { }

    public bool IsColliding() => false;

    public GodotObject GetCollider() => null;

    public Vector2 GetCollisionPoint() => GlobalPosition + TargetPosition;

    public Vector2 GetCollisionNormal() => Vector2.Zero;
}

public class ShapeCast2D : Node2D
{
    public Vector2 TargetPosition { get; set; } = new(0, 50);

    public bool IsColliding() => false;

    public GodotObject GetCollider(int index) => null;
}

public class TileMapLayer : Node2D
{
}

public static class PhysicsServer2D
{
    public static void BodySetState(Rid body, BodyState state, Variant value)
    {
        if (state == BodyState.Transform && CollisionObject2D.FromRid(body) is { } node)
            node.GlobalPosition = value.As<Transform2D>().Origin;
    }

    public enum BodyState : long
    {
        Transform = 0,
    }
}

/// <summary>There is no screen, so everything is on it: the notifier reports entering the screen once it is ready.</summary>
public class VisibleOnScreenNotifier2D : Node2D
{
    public event Action ScreenEntered;
    public event Action ScreenExited;

    internal override void OnReadyInternal() => ScreenEntered?.Invoke();
}
