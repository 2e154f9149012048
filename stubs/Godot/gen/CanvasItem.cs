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
    public bool ZAsRelative { get; set; }
    public int ZIndex { get; set; }
    public void ForceUpdateTransform() => throw new NotImplementedException();
    public Vector2 GetGlobalMousePosition() => throw new NotImplementedException();
    public Color GetSelfModulate() => SelfModulate;
    public void Hide() => throw new NotImplementedException();
    public bool IsVisible() => Visible;
    public void SetModulate(Color modulate) => Modulate = modulate;
    public void SetSelfModulate(Color selfModulate) => SelfModulate = selfModulate;
    public void SetVisible(bool visible) => Visible = visible;
    public void SetYSortEnabled(bool enabled) => YSortEnabled = enabled;
    public void SetZAsRelative(bool enable) => ZAsRelative = enable;
    public void SetZIndex(int zIndex) => ZIndex = zIndex;
    public void Show() => throw new NotImplementedException();

    public new class PropertyName : Node.PropertyName
    {
    }
}
