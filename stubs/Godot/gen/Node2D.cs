// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Node2D : CanvasItem
{
    public Vector2 GlobalPosition { get; set; }
    public Transform2D GlobalTransform { get; set; }
    public Vector2 Position { get; set; }
    public float Rotation { get; set; }
    public float RotationDegrees { get; set; }
    public Vector2 Scale { get; set; }
    public Vector2 GetGlobalPosition() => GlobalPosition;
    public Vector2 GetPosition() => Position;
    public float GetRotationDegrees() => RotationDegrees;
    public Vector2 GetScale() => Scale;
    public void SetGlobalPosition(Vector2 position) => GlobalPosition = position;
    public void SetGlobalTransform(Transform2D xform) => GlobalTransform = xform;
    public void SetPosition(Vector2 position) => Position = position;
    public void SetRotationDegrees(float degrees) => RotationDegrees = degrees;
    public void SetScale(Vector2 scale) => Scale = scale;
    public void Translate(Vector2 offset) => throw new NotImplementedException();

    public new class PropertyName : CanvasItem.PropertyName
    {
        public new static readonly StringName GlobalPosition = "global_position";
        public new static readonly StringName Position = "position";
        public new static readonly StringName Scale = "scale";
    }
}
