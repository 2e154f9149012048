// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class GodotObject
{
    public virtual void _Notification(int what) { }
    public Variant CallDeferred(StringName method, params Variant[] args) => throw new NotImplementedException();
    public Variant CallDeferred(StringName method, ReadOnlySpan<Variant> args) => throw new NotImplementedException();
    public static bool IsInstanceValid(GodotObject instance) => throw new NotImplementedException();
    public void Set(StringName property, Variant value) => throw new NotImplementedException();
    public SignalAwaiter ToSignal(GodotObject source, StringName signal) => throw new NotImplementedException();
}
