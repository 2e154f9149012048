// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public enum Side : long
{
    Bottom = 3,
    Left = 0,
    Right = 2,
    Top = 1,
}
