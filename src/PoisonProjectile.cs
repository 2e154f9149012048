/*
 * Moves a sprite each physics frame along an exported direction, flipped horizontally when heading
 * left.
 */
using Godot;

public partial class PoisonProjectile : AnimatedSprite2D
{
    [Export]
    private Vector2 _direction;

    public override void _Ready()
    {
        if (_direction.X < 0)
        {
            FlipH = true;
        }
    }

    public override void _PhysicsProcess(double delta)
    {
        // A unit-length direction gives 150 units per second; longer vectors move faster.
        Translate(150f * (float)delta * _direction);
    }
}
