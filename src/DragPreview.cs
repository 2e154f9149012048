/*
 * A sprite that follows the mouse during a drag: Configure sets its texture, tint and source and
 * enables input, then a mouse-button release or the Exit action reports that source through Events
 * and hides it.
 */
using Godot;

public partial class DragPreview : Sprite2D {
    DragSource? _dragSource = null;

    public override void _EnterTree() => SetGlobalPosition(GetGlobalMousePosition());
    public override void _Process(double delta) => SetGlobalPosition(GetGlobalMousePosition());

    public override void _Input(InputEvent inputEvent) {
        if (inputEvent.IsActionPressed(Actions.Exit)) CompleteDrag();
        else {
            // Any button release ends the drag, not just the left one.
            if (inputEvent is InputEventMouseButton i && !i.Pressed) CompleteDrag();
        }
    }

    public void Configure(Texture2D texture, DragSource dragSource, Color? color = null) {
        SetGlobalPosition(GetViewport().GetMousePosition());
        SetTexture(texture);
        // A null color resets the tint to white, so a tint from an earlier drag does not carry
        // over.
        SetSelfModulate(color ?? Colors.White);
        _dragSource = dragSource;
        SetProcessInput(true);
        Show();
    }

    void CompleteDrag() {
        Events.InvokeEntityDragCompleted(_dragSource);
        _dragSource = null;
        SetProcessInput(false);
        Hide();
    }
}
