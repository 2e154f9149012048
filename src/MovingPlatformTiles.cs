/*
 * Tile layer that flips between enabled and disabled once per cycle and raises CycleComplete on
 * each flip. _PhysicsProcess advances the phase by frame time, while Synchronize recomputes phase
 * and state from an absolute time.
 */
using System;
using Godot;

[Tool]
public partial class MovingPlatformTiles : TileMapLayer, ISynchronizable
{
    [Export]
    private double _cycleDuration = 5.0;

    [Export]
    private double _delay = 0.0;
    private double _elapsedTime = 0.0;

    private bool _enabled = true;

    [Export]
    public Surface Surface;

    [Export]
    private EnvironmentZIndex _zIndex
    {
        get => (EnvironmentZIndex)ZIndex;
        set
        {
            ZIndex = (int)value;
            SetYSortEnabled(General.IsYSortableEnvironmentLayer(value));
        }
    }

    public void Synchronize(long time)
    {
        // Integer division drops the fraction, so 2,500,000 becomes 2.
        long currentTimeInSeconds = time / 1000000;

        _elapsedTime = (currentTimeInSeconds - _delay) % _cycleDuration;
        // Even-numbered cycles are enabled: with delay 0 and duration 5, time 12 is cycle 2, so
        // the platform is enabled with 2 seconds elapsed.
        _enabled = Math.Floor((currentTimeInSeconds - _delay) / _cycleDuration) % 2 == 0;

        CycleComplete?.Invoke(_enabled);
    }

    public event CycleCompleteEventHandler? CycleComplete;

    public override void _EnterTree()
    {
        ZIndex = (int)_zIndex;

        if (_delay > 0.0)
        {
            // A positive delay postpones the first flip by that many seconds.
            _elapsedTime -= _delay;
        }
    }

    public override void _PhysicsProcess(double delta)
    {
        _elapsedTime += delta;

        if (_elapsedTime < _cycleDuration)
        {
            return;
        }

        _elapsedTime -= _cycleDuration;
        _enabled = !_enabled;
        CycleComplete?.Invoke(_enabled);
    }
}
