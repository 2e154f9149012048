// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Node2D : CanvasItem
{
    public Vector2 GlobalPosition { get; set; }
    public Vector2 Position { get; set; }
    public float Rotation { get; set; }
    public Vector2 GetGlobalPosition() => throw new NotImplementedException();
    public Vector2 GetPosition() => throw new NotImplementedException();
    public float GetRotationDegrees() => throw new NotImplementedException();
    public Vector2 GetScale() => throw new NotImplementedException();
    public void SetGlobalPosition(Vector2 position) => throw new NotImplementedException();
    public void SetGlobalTransform(Transform2D xform) => throw new NotImplementedException();
    public void SetPosition(Vector2 position) => throw new NotImplementedException();
    public void SetRotationDegrees(float degrees) => throw new NotImplementedException();
    public void SetScale(Vector2 scale) => throw new NotImplementedException();
    public void Translate(Vector2 offset) => throw new NotImplementedException();
}
