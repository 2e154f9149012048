// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class InputMap
{
    public static void ActionAddEvent(StringName action, InputEvent @event) => throw new NotImplementedException();
    public static void ActionEraseEvents(StringName action) => throw new NotImplementedException();
    public static Godot.Collections.Array<InputEvent> ActionGetEvents(StringName action) => throw new NotImplementedException();
    public static void AddAction(StringName action, float deadzone = 0.2f) => throw new NotImplementedException();
    public static bool HasAction(StringName action) => throw new NotImplementedException();
}
