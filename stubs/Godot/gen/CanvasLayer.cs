// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CanvasLayer : Node
{
    public int Layer { get; set; }
    public void Hide() => throw new NotImplementedException();
    public bool IsVisible() => throw new NotImplementedException();
    public void Show() => throw new NotImplementedException();
}
