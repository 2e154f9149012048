// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Control : CanvasItem
{
    public event Control.GuiInputEventHandler GuiInput;
    public Vector2 CustomMinimumSize { get; set; }
    public Control.FocusModeEnum FocusMode { get; set; }
    public Vector2 GlobalPosition { get; set; }
    public Vector2 Position { get; set; }
    public float RotationDegrees { get; set; }
    public Vector2 Scale { get; set; }
    public Vector2 Size { get; set; }
    public string TooltipText { get; set; }
    public virtual bool _CanDropData(Vector2 atPosition, Variant data) => default;
    public virtual void _DropData(Vector2 atPosition, Variant data) { }
    public virtual Variant _GetDragData(Vector2 atPosition) => default;
    public virtual void _GuiInput(InputEvent @event) { }
    public virtual GodotObject _MakeCustomTooltip(string forText) => default;
    public void AcceptEvent() => throw new NotImplementedException();
    public void AddThemeConstantOverride(StringName name, int constant) => throw new NotImplementedException();
    public Rect2 GetGlobalRect() => throw new NotImplementedException();
    public Vector2 GetPosition() => Position;
    public Rect2 GetRect() => throw new NotImplementedException();
    public bool HasFocus() => throw new NotImplementedException();
    public void ReleaseFocus() => throw new NotImplementedException();
    public void SetAnchorsAndOffsetsPreset(Control.LayoutPreset preset, Control.LayoutPresetMode resizeMode = Control.LayoutPresetMode.Minsize, int margin = 0) => throw new NotImplementedException();
    public void SetCustomMinimumSize(Vector2 size) => CustomMinimumSize = size;
    public void SetGlobalPosition(Vector2 position, bool keepOffsets = false) => throw new NotImplementedException();
    public void SetPosition(Vector2 position, bool keepOffsets = false) => throw new NotImplementedException();
    public void SetScale(Vector2 scale) => Scale = scale;
    public void SetSize(Vector2 size, bool keepOffsets = false) => throw new NotImplementedException();
    public void SetTooltipText(string hint) => TooltipText = hint;

    public enum FocusModeEnum : long
    {
        All = 2,
        None = 0,
    }

    public delegate void GuiInputEventHandler(InputEvent @event);

    public enum LayoutPreset : long
    {
        Center = 8,
        FullRect = 15,
    }

    public enum LayoutPresetMode : long
    {
        Minsize = 0,
    }
}
