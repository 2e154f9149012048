// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class Colors
{
    public static Color Black => throw new NotImplementedException();
    public static Color Orange => throw new NotImplementedException();
    public static Color Red => throw new NotImplementedException();
    public static Color Transparent => throw new NotImplementedException();
    public static Color White => throw new NotImplementedException();
}
