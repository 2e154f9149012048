using Godot;

/// <summary>
///     Represents the user interface element used to display the current key bindings for the movement keys.
/// </summary>
public partial class MovementKeysDisplay : Control
{
    #region Fields

    [Export] private KeyDisplay _downKeyDisplay;
    [Export] private KeyDisplay _jumpKeyDisplay;
    [Export] private KeyDisplay _leftKeyDisplay;
    [Export] private KeyDisplay _rightKeyDisplay;
    [Export] private KeyDisplay _upKeyDisplay;

    #endregion Fields

    #region Godot Virtuals + Signal Handlers

    /// <inheritdoc />
    public override void _EnterTree()
    {
        // This is done in _EnterTree because Godot runs a parent's _EnterTree before its
        // children's _Ready, which reads the action. Doing it in _Ready would leave the caps
        // without one.
        _upKeyDisplay?.SetAction(Actions.MoveUp);
        _downKeyDisplay?.SetAction(Actions.MoveDown);
        _leftKeyDisplay?.SetAction(Actions.MoveLeft);
        _rightKeyDisplay?.SetAction(Actions.MoveRight);
        _jumpKeyDisplay?.SetAction(Actions.Jump);
    }

    #endregion Godot Virtuals + Signal Handlers
}
