// Stand-in for the Godot engine: Control, the base of the user interface. Nothing is drawn or
// laid out; positions and sizes are kept as set. A click from the host goes to the control's
// _GuiInput and GuiInput signal (and grabs focus where the control takes it); a button turns it
// into a press.
using System;

namespace Godot;

public class Control : CanvasItem
{
    private static Control _focused;

    public event GuiInputEventHandler GuiInput;
    public event Action MouseEntered;
    public event Action MouseExited;
    public event Action FocusEntered;
    public event Action FocusExited;

    public delegate void GuiInputEventHandler(InputEvent @event);

    public Vector2 CustomMinimumSize { get; set; }

    public FocusModeEnum FocusMode { get; set; } = FocusModeEnum.None;

    public Vector2 Position { get; set; }

    public float RotationDegrees { get; set; }

    public Vector2 Scale { get; set; } = Vector2.One;

    public Vector2 Size { get; set; }

    public string TooltipText { get; set; } = string.Empty;

    public Vector2 GlobalPosition
    {
        // Adds up Position over Control ancestors only. Unlike Godot, it ignores scale, rotation
        // and any parent that is not a Control, such as a Node2D or CanvasLayer.
        get => (ParentControl?.GlobalPosition ?? Vector2.Zero) + Position;
        set => Position = value - (ParentControl?.GlobalPosition ?? Vector2.Zero);
    }

    private Control ParentControl => ParentNode as Control;

    public virtual bool _CanDropData(Vector2 atPosition, Variant data) => false;

    public virtual void _DropData(Vector2 atPosition, Variant data) { }

    public virtual Variant _GetDragData(Vector2 atPosition) => default;

    public virtual void _GuiInput(InputEvent @event) { }

    public virtual GodotObject _MakeCustomTooltip(string forText) => null;

    public Vector2 GetPosition() => Position;

    /// <summary>
    /// keepOffsets is ignored, because this stub keeps no anchors or offsets, only the stored
    /// Position and Size.
    /// </summary>
    public void SetPosition(Vector2 position, bool keepOffsets = false) => Position = position;

    public void SetGlobalPosition(Vector2 position, bool keepOffsets = false) => GlobalPosition = position;

    public void SetSize(Vector2 size, bool keepOffsets = false) => Size = size;

    public void SetScale(Vector2 scale) => Scale = scale;

    public void SetCustomMinimumSize(Vector2 size) => CustomMinimumSize = size;

    public void SetTooltipText(string hint) => TooltipText = hint;

    public Rect2 GetRect() => new(Position, Size);

    public Rect2 GetGlobalRect() => new(GlobalPosition, Size);

    /// <summary>Fills the parent control (FullRect) or centres in it; there is no layout beyond that.</summary>
    public void SetAnchorsAndOffsetsPreset(LayoutPreset preset, LayoutPresetMode resizeMode = LayoutPresetMode.Minsize, int margin = 0)
    {
        // resizeMode and margin are ignored. The result is a fixed Position and Size, so the
        // control does not follow later resizes of its parent as Godot's anchors would.
        var parentSize = ParentControl?.Size ?? (Vector2)DisplayServer.WindowGetSize();
        if (preset == LayoutPreset.FullRect)
        {
            Position = Vector2.Zero;
            Size = parentSize;
        }
        else
        {
            Position = (parentSize - Size) / 2;
        }
    }

    public void AcceptEvent()
    {
        var viewport = GetViewport();
        if (viewport != null) viewport.InputHandled = true;
    }

    public void AddThemeConstantOverride(StringName name, int constant) => SetPath("theme_override_constants/" + name, constant);

    public bool HasFocus() => _focused == this;

    /// <summary>
    /// All controls share one static focus slot, and a control whose FocusMode is None still takes
    /// focus here. Godot keeps focus per viewport and refuses it to such a control.
    /// </summary>
    public void GrabFocus()
    {
        if (_focused == this) return;

        _focused?.ReleaseFocus();
        _focused = this;
        FocusEntered?.Invoke();
    }

    public void ReleaseFocus()
    {
        if (_focused != this) return;

        _focused = null;
        FocusExited?.Invoke();
    }

    /// <summary>A click from the host: the pointer enters, presses and lets go.</summary>
    internal void ReceiveClick(InputEventMouseButton press, InputEventMouseButton release)
    {
        MouseEntered?.Invoke();
        if (FocusMode != FocusModeEnum.None) GrabFocus();

        foreach (var inputEvent in press.DoubleClick
                     ? new InputEvent[] { new InputEventMouseButton { ButtonIndex = press.ButtonIndex, Pressed = true, Position = press.Position }, release, press, release }
                     : new InputEvent[] { press, release })
        {
            ReceiveGuiInput(inputEvent);
            if (IsFreed) return;
        }
    }

    internal void ReceiveGuiInput(InputEvent inputEvent)
    {
        _GuiInput(inputEvent);
        GuiInput?.Invoke(inputEvent);
        OnGuiInputInternal(inputEvent);
    }

    /// <summary>What the engine's own control does with a click, such as a button's press.</summary>
    private protected virtual void OnGuiInputInternal(InputEvent inputEvent) { }

    public enum FocusModeEnum : long
    {
        None = 0,
        All = 2,
    }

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

public class Container : Control
{
}

public class BoxContainer : Container
{
}

public class VBoxContainer : BoxContainer
{
}

public class HBoxContainer : BoxContainer
{
}

public class GridContainer : Container
{
}

public class FlowContainer : Container
{
}

public class HFlowContainer : FlowContainer
{
}

public class CenterContainer : Container
{
}

public class MarginContainer : Container
{
}

public class PanelContainer : Container
{
}

public class SubViewportContainer : Container
{
}

public class ScrollContainer : Container
{
    public int ScrollVertical { get; set; }

    public void SetVScroll(int value) => ScrollVertical = value;
}

public class TextureRect : Control
{
    public Texture2D Texture { get; set; }

    public Texture2D GetTexture() => Texture;

    public void SetTexture(Texture2D texture) => Texture = texture;
}

public class NinePatchRect : Control
{
}

public class ColorRect : Control
{
    public Color Color { get; set; } = Colors.White;

    public void SetColor(Color color) => Color = color;
}

public class SubViewport : Viewport
{
    public Vector2I Size { get; set; }
}
