// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Viewport : Node
{
    public event Action SizeChanged;
    public World2D World2D { get; set; }
    public Vector2 GetMousePosition() => throw new NotImplementedException();
    public ViewportTexture GetTexture() => throw new NotImplementedException();
    public Rect2 GetVisibleRect() => throw new NotImplementedException();
    public void SetCanvasCullMask(uint mask) => throw new NotImplementedException();
    public void SetInputAsHandled() => throw new NotImplementedException();
    public void SetWorld2D(World2D world2D) => throw new NotImplementedException();
}
