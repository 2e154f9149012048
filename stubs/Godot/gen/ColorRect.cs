// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ColorRect : Control
{
    public void SetColor(Color color) => throw new NotImplementedException();
}
