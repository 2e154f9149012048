// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Window : Viewport
{
    public void SetContentScaleFactor(float factor) => throw new NotImplementedException();
}
