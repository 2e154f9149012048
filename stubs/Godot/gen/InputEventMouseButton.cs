// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class InputEventMouseButton : InputEventMouse
{
    public MouseButton ButtonIndex { get; set; }
    public bool DoubleClick { get; set; }
    public bool Pressed { get; set; }
    public bool IsDoubleClick() => throw new NotImplementedException();
}
