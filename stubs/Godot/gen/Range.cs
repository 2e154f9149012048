// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Range : Control
{
    public event Range.ValueChangedEventHandler ValueChanged;
    public double MaxValue { get; set; }
    public double MinValue { get; set; }
    public double Step { get; set; }
    public double Value { get; set; }
    public void SetMax(double maximum) => throw new NotImplementedException();
    public void SetStep(double step) => Step = step;
    public void SetValue(double value) => Value = value;
    public void SetValueNoSignal(double value) => throw new NotImplementedException();

    public delegate void ValueChangedEventHandler(double value);
}
