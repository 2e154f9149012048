// Stand-in for the Godot engine: mouse buttons.
using System;
using System.Collections.Generic;

namespace Godot;

public enum MouseButton : long
{
    Left = 1,
    Right = 2,
}
