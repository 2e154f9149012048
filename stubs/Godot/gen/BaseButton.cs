// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class BaseButton : Control
{
    public event Action Pressed;
    public bool Disabled { get; set; }
    public bool IsDisabled() => Disabled;
    public bool IsPressed() => throw new NotImplementedException();
    public void SetDisabled(bool disabled) => Disabled = disabled;
    public void SetPressedNoSignal(bool pressed) => throw new NotImplementedException();
}
