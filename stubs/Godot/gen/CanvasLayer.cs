// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CanvasLayer : Node
{
    public int Layer { get; set; }
    public bool Visible { get; set; }
    public void Hide() => throw new NotImplementedException();
    public bool IsVisible() => Visible;
    public void Show() => throw new NotImplementedException();
}
