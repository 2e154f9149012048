// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Camera2D : Node2D
{
    public Vector2 Offset { get; set; }
    public bool PositionSmoothingEnabled { get; set; }
    public float PositionSmoothingSpeed { get; set; }
    public Vector2 Zoom { get; set; }
    public int GetLimit(Side margin) => throw new NotImplementedException();
    public Vector2 GetZoom() => Zoom;
    public void SetLimit(Side margin, int limit) => throw new NotImplementedException();
    public void SetOffset(Vector2 offset) => Offset = offset;
    public void SetPositionSmoothingEnabled(bool positionSmoothingSpeed) => PositionSmoothingEnabled = positionSmoothingSpeed;
    public void SetPositionSmoothingSpeed(float positionSmoothingSpeed) => PositionSmoothingSpeed = positionSmoothingSpeed;

    public new class PropertyName : Node2D.PropertyName
    {
        public new static readonly StringName Zoom = "zoom";
    }
}
