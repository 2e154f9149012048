/*
 * Lets the user drag the panel with the mouse while keeping it inside the visible viewport. Any
 * mouse button event sets the drag flag to its pressed state, and motion while the flag is set
 * moves the panel. A viewport resize handler, attached on entering the tree and detached on
 * exiting, re-clamps the current position.
 */
using System;
using Godot;

public partial class DraggablePanelContainer : PanelContainer
{
    private bool _dragging;
	private Viewport _viewport;

    public override void _EnterTree()
    {
        _viewport = GetViewport();
        _viewport.SizeChanged += this.OnViewportSizeChanged;
    }

    public override void _ExitTree()
    {
        if (_viewport == null) return;
        _viewport.SizeChanged -= this.OnViewportSizeChanged;
    }
    
    public override void _GuiInput(InputEvent inputEvent)
    {
        if (_viewport == null) return;
        
        if (inputEvent is InputEventMouseButton mouseButtonEvent)
            _dragging = mouseButtonEvent.Pressed;
        else if (_dragging && inputEvent is InputEventMouseMotion mouseMotionEvent)
            this.SetPosition(this.GetClampedPosition(this.GetPosition() + mouseMotionEvent.Relative, _viewport.GetVisibleRect().Size));
        
        // Every GUI event is consumed, so parent controls never receive it.
        this.AcceptEvent();
    }

    private void OnViewportSizeChanged()
    {
        if (_viewport == null) return;
        this.SetPosition(this.GetClampedPosition(this.GetPosition(), _viewport.GetVisibleRect().Size));
    }

    private Vector2 GetClampedPosition(Vector2 targetPosition, Vector2 boundingSize)
    {
        var size = this.Size;
        // Example: a 200-wide panel in an 800-wide viewport has X clamped to 0–600; a panel wider
        // than the viewport has X pinned to 0.
        return new Vector2(
            x: Math.Clamp(value: targetPosition.X, min: 0, max: Math.Max(val1: 0, val2: boundingSize.X - size.X)),
            y: Math.Clamp(value: targetPosition.Y, min: 0, max: Math.Max(val1: 0, val2: boundingSize.Y - size.Y)));
    }
}
