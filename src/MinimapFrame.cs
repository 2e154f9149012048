/*
 * Draggable minimap frame that restores its visibility and position from graphics settings, fits
 * its width to each loaded map, and stays inside the visible viewport. Dragging runs through
 * _GuiInput: a mouse button event starts a drag, motion moves the frame within the screen, and a
 * left-button release ends it. Both a finished drag and the toggle action publish visibility and
 * position through Events.InvokeMinimapUpdated. Handlers subscribed in _Ready are removed in
 * _ExitTree.
 */
using Godot;
using System;

public partial class MinimapFrame : NinePatchRect
{
    private const int MaxFrameWidth = 372;

    [Export] private MinimapCamera _camera;

    private bool _dragging;
    [Export] private SubViewport _subViewport;
    [Export] private SubViewportContainer _subViewportContainer;
    private Viewport _viewport;

    public override void _Ready()
    {
        Events.NewMapLoaded += OnNewMapLoaded;

        _viewport = GetViewport();

        Visible = Settings.GetGraphicsSetting<bool>("minimap_visible", true);

        GlobalPosition = Settings.GetGraphicsSetting<Vector2>("minimap_position", GlobalPosition);

        _viewport.SizeChanged += OnViewportSizeChanged;
        // Calling it once here clamps the position restored from settings before any resize
        // happens.
        OnViewportSizeChanged();
    }

    public override void _ExitTree()
    {
        Events.NewMapLoaded -= OnNewMapLoaded;
        if (_viewport != null) _viewport.SizeChanged -= OnViewportSizeChanged;
    }

    public override void _UnhandledInput(InputEvent inputEvent)
    {
        if (!inputEvent.IsActionPressed(Actions.ToggleMinimap)) return;
        var minimapVisible = !Visible;
        Visible = minimapVisible;
        Events.InvokeMinimapUpdated(minimapVisible, GlobalPosition);
    }

    public override void _GuiInput(InputEvent inputEvent)
    {
        if (inputEvent is InputEventMouseButton mouseButton)
        {
            if (_dragging && !mouseButton.Pressed && mouseButton.ButtonIndex == MouseButton.Left)
            {
                _dragging = false;
                Events.InvokeMinimapUpdated(Visible, GlobalPosition);
                return;
            }

            // Any mouse button event other than a left release during a drag, a press of any
            // button included, sets the dragging flag.
            _dragging = true;
        }
        else if (_viewport != null && _dragging && inputEvent is InputEventMouseMotion mouseMotion)
            Position = GetClampedPosition(Position + mouseMotion.Relative,
                _viewport.GetVisibleRect().Size);
        else
            return;

        AcceptEvent();
    }

    /// <summary>
    /// Keeps the whole frame on screen, e.g. a 372x200 frame at 1920x1080 gets X in 0..1548 and Y
    /// in 0..880. A frame larger than the screen gets a limit of 0, so it is pinned to the top-left
    /// edge.
    /// </summary>
    private Vector2 GetClampedPosition(Vector2 position, Vector2 resolution)
    {
        var frameSize = Size;
        return new Vector2(
            Mathf.Clamp(position.X, 0f, Math.Max(0f, resolution.X - frameSize.X)),
            Mathf.Clamp(position.Y, 0f, Math.Max(0f, resolution.Y - frameSize.Y)));
    }

    private void OnNewMapLoaded(Map map)
    {
        if (_subViewportContainer == null || _subViewport == null || _camera == null || _viewport == null) return;

        var zoom = _camera.GetZoom().X;
        // Width is the scaled map boundary plus 12, capped at 372. For example, boundary 200 at
        // zoom 1.5 gives 312, while boundary 400 at zoom 1 gives 412, which is capped to 372.
        var minimapWidth = Math.Min(Convert.ToInt32(map.GetBoundaryWidth() * zoom) + 12, MaxFrameWidth);
        Size = new Vector2(minimapWidth, Size.Y);
        // The sub-viewport is always 12 narrower than the frame, so 300 or 360 in the examples
        // above.
        _subViewport.Size = new Vector2I(minimapWidth - 12, _subViewport.Size.Y);
        // A wider frame can now cross the right edge, so the position is clamped again.
        Position = GetClampedPosition(Position, _viewport.GetVisibleRect().Size);
    }

    private void OnViewportSizeChanged()
    {
        if (_viewport == null) return;
        SetPosition(GetClampedPosition(GetPosition(), _viewport.GetVisibleRect().Size));
    }
}
