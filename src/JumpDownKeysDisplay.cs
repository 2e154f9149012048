/*
 * Passes the MoveDown and Jump actions to two exported key displays when the control enters the
 * scene tree.
 */
using Godot;

public partial class JumpDownKeysDisplay : Control
{
    [Export]
    private KeyDisplay _downKeyDisplay;
    [Export]
    private KeyDisplay _jumpKeyDisplay;

    public override void _EnterTree()
    {
        // The `?.` calls skip either display left unassigned in the editor.
        _downKeyDisplay?.SetAction(Actions.MoveDown);
        _jumpKeyDisplay?.SetAction(Actions.Jump);
    }
}
