// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Timer : Node
{
    public event Action Timeout;
    public bool Autostart { get; set; }
    public bool OneShot { get; set; }
    public double WaitTime { get; set; }
    public void SetWaitTime(double timeSec) => throw new NotImplementedException();
    public void Start(double timeSec = -1.0) => throw new NotImplementedException();
    public void Stop() => throw new NotImplementedException();
}
