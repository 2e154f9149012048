// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CanvasModulate : Node2D
{
    public void SetColor(Color color) => throw new NotImplementedException();
}
