/*
 * Moves a slash sprite along Direction each physics frame, then frees it once its set duration
 * passes.
 */
using Godot;

public partial class FoxSlash : AnimatedSprite2D
{
    private double _elapsedTime;
    public Vector2 Direction;

    public override void _PhysicsProcess(double delta)
    {
        Translate(Direction.Normalized() * EnemyData.FoxSlashSpeed * (float)delta);

        _elapsedTime += delta;

        if (_elapsedTime > EnemyData.FoxSlashDuration)
            QueueFree();
    }
}
