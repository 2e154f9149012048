// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class CanvasItem : Node
{
    public Material Material { get; set; }
    public Color Modulate { get; set; }
    public Color SelfModulate { get; set; }
    public bool Visible { get; set; }
    public bool YSortEnabled { get; set; }
    public int ZIndex { get; set; }
    public void ForceUpdateTransform() => throw new NotImplementedException();
    public Vector2 GetGlobalMousePosition() => throw new NotImplementedException();
    public Color GetSelfModulate() => throw new NotImplementedException();
    public void Hide() => throw new NotImplementedException();
    public bool IsVisible() => throw new NotImplementedException();
    public void SetModulate(Color modulate) => throw new NotImplementedException();
    public void SetSelfModulate(Color selfModulate) => throw new NotImplementedException();
    public void SetVisible(bool visible) => throw new NotImplementedException();
    public void SetYSortEnabled(bool enabled) => throw new NotImplementedException();
    public void SetZAsRelative(bool enable) => throw new NotImplementedException();
    public void SetZIndex(int zIndex) => throw new NotImplementedException();
    public void Show() => throw new NotImplementedException();
}
