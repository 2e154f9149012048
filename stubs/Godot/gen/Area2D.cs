// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Area2D : CollisionObject2D
{
    public bool Monitoring { get; set; }
    public Godot.Collections.Array<Area2D> GetOverlappingAreas() => throw new NotImplementedException();
    public void SetMonitoring(bool enable) => Monitoring = enable;
}
