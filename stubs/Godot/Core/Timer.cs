// Stand-in for the Godot engine: Timer, counting down with frame time while it is in the tree.
using System;

namespace Godot;

public class Timer : Node, IEngineProcess
{
    private double _timeLeft = -1;

    public event Action Timeout;

    public bool Autostart { get; set; }

    public bool OneShot { get; set; }

    public double WaitTime { get; set; } = 1.0;

    public void SetWaitTime(double timeSec) => WaitTime = timeSec;

    public void Start(double timeSec = -1.0)
    {
        if (timeSec > 0) WaitTime = timeSec;
        _timeLeft = WaitTime;
    }

    public void Stop() => _timeLeft = -1;

    internal override void OnReadyInternal()
    {
        if (Autostart) Start();
    }

    void IEngineProcess.EngineProcess(double delta)
    {
        if (_timeLeft < 0) return;

        _timeLeft -= delta;
        if (_timeLeft > 0) return;

        _timeLeft = OneShot ? -1 : WaitTime;
        Timeout?.Invoke();
    }
}
