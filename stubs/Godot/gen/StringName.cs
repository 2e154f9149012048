// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class StringName
{
    public StringName() { }
    public StringName(string name) { }
    public static implicit operator StringName(string from) => throw new NotImplementedException();
    public static implicit operator string(StringName from) => throw new NotImplementedException();
}
