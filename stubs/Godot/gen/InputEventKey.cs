// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class InputEventKey : InputEventWithModifiers
{
    public Key Keycode { get; set; }
    public bool Pressed { get; set; }
    public Key GetKeycode() => throw new NotImplementedException();
}
