using Godot;

/// <summary>
/// Temporary: A workaround for the chat input field remaining focused
/// if the user clicks elsewhere on the screen.
/// See https://github.com/godotengine/godot/issues/83101 for more information.
/// </summary>
public partial class ClickHandler : Control
{
    [Export]
    private UserInterface _userInterface;

    /// <summary>
    /// Only clicks that no other control consumed reach here, so clicking the chat field itself
    /// keeps its focus.
    /// </summary>
    public override void _UnhandledInput(InputEvent inputEvent)
    {
        if (inputEvent is InputEventMouseButton { ButtonIndex: MouseButton.Left })
        {
            _userInterface?.ReleaseChatFocus();
            GetViewport().SetInputAsHandled();
        }
    }
}
