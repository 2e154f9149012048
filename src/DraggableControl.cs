/*
 * Drags the control with the mouse inside the viewport's visible rect. A mouse button press or
 * release toggles dragging, and motion while dragging moves the control by the pointer's relative
 * offset; a viewport resize re-clamps the control's position.
 */
using Godot;

public partial class DraggableControl : Control
{
	protected bool Dragging;

	protected Viewport Viewport;

	public override void _EnterTree()
	{
		Viewport = GetViewport();
		Viewport.SizeChanged += OnViewportSizeChanged;
	}

	public override void _ExitTree()
	{
		if (Viewport == null)
		{
			return;
		}

		Viewport.SizeChanged -= OnViewportSizeChanged;
	}

	public override void _GuiInput(InputEvent inputEvent)
	{
		if(inputEvent is InputEventMouseButton mouseButtonEvent)
		{
			Dragging = mouseButtonEvent.Pressed;
		}else if(Viewport != null && Dragging && inputEvent is InputEventMouseMotion mouseMotionEvent)
		{
			Position = GetClampedPosition(Position + mouseMotionEvent.Relative, (Vector2I)Viewport.GetVisibleRect().Size);
		}else
		{
			return;
		}

		AcceptEvent();
    }


    private void OnViewportSizeChanged()
	{
		if (Viewport == null)
		{
			return;
		}

		SetPosition(GetClampedPosition(GetPosition(), Viewport.GetVisibleRect().Size));
	}


	protected Vector2 GetClampedPosition(Vector2 position, Vector2 resolution)
	{
		var size = Size;
		// The upper bound is the resolution minus the control size, floored at zero. A 200-wide
		// control in a 1280-wide view can sit at X 0..1080, and a control wider than the view is
		// pinned to 0.
		return new(
			Mathf.Clamp(position.X, 0, System.Math.Max(0, resolution.X - size.X)),
			Mathf.Clamp(position.Y, 0, System.Math.Max(0, resolution.Y - size.Y))
		);
	}
}
