// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class InputEvent : Resource
{
    public string AsText() => throw new NotImplementedException();
    public bool IsActionPressed(StringName action, bool allowEcho = false, bool exactMatch = false) => throw new NotImplementedException();
    public bool IsActionReleased(StringName action, bool exactMatch = false) => throw new NotImplementedException();
    public bool IsPressed() => throw new NotImplementedException();
    public bool IsReleased() => throw new NotImplementedException();
}
