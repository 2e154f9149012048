// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Camera2D : Node2D
{
    public int GetLimit(Side margin) => throw new NotImplementedException();
    public Vector2 GetZoom() => throw new NotImplementedException();
    public void SetLimit(Side margin, int limit) => throw new NotImplementedException();
    public void SetOffset(Vector2 offset) => throw new NotImplementedException();
    public void SetPositionSmoothingEnabled(bool positionSmoothingSpeed) => throw new NotImplementedException();
    public void SetPositionSmoothingSpeed(float positionSmoothingSpeed) => throw new NotImplementedException();
}
