using System;
using Godot;

public partial class LightFlicker : PointLight2D
{
    [Export]
    private int _flickerFrequency = 20;

    private double _time = 0;

    public override void _PhysicsProcess(double delta)
    {
        _time += delta;
        // The _flickerFrequency is used as a scalar for how fast the light will change; Low-Higher == Slow-Faster;
        Energy = 1 + (float)Utilities.GetRandomDouble(0.05, 0.15) * (float)Math.Sin(_flickerFrequency * _time);
    }
}
