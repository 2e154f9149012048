// Stand-in for the Godot engine: ranges (sliders, spin boxes, bars). Setting the value clamps it
// to the range, rounds it to the step and raises ValueChanged when it changes. The host's typing
// into a range sets its value as a drag of a slider to it would.
using System;

namespace Godot;

public class Range : Control
{
    private double _value;

    public event ValueChangedEventHandler ValueChanged;

    public delegate void ValueChangedEventHandler(double value);

    public double MinValue { get; set; }

    public double MaxValue { get; set; } = 100;

    public double Step { get; set; } = 1;

    public double Value
    {
        get => _value;
        set
        {
            var clamped = Math.Clamp(Step > 0 ? Math.Round(value / Step) * Step : value, MinValue, Math.Max(MinValue, MaxValue));
            if (clamped == _value) return;

            _value = clamped;
            ValueChanged?.Invoke(_value);
        }
    }

    public void SetValue(double value) => Value = value;

    public void SetValueNoSignal(double value) => _value = Math.Clamp(value, MinValue, Math.Max(MinValue, MaxValue));

    public void SetMax(double maximum) => MaxValue = maximum;

    public void SetStep(double step) => Step = step;

    internal virtual void SetValueTyped(double value) => Value = value;
}

public class Slider : Range
{
    public event Action DragStarted;
    public event DragEndedEventHandler DragEnded;

    public delegate void DragEndedEventHandler(bool valueChanged);

    internal override void SetValueTyped(double value)
    {
        var before = Value;
        DragStarted?.Invoke();
        Value = value;
        DragEnded?.Invoke(Value != before);
    }
}

public class HSlider : Slider
{
}

public class VSlider : Slider
{
}

public class SpinBox : Range
{
}

public class ProgressBar : Range
{
}

public class ScrollBar : Range
{
}

public class VScrollBar : ScrollBar
{
}
