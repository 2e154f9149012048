/*
 * A 2D path that carries an editor-set speed, which defaults to 50.
 */
using Godot;

public partial class VariableSpeedPath : Path2D
{
    [Export(PropertyHint.None, "")]
    public int Speed = 50;
}
