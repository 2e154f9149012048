/*
 * Drops a droplet under gravity until it reaches a set Y, then plays its animation.
 * OnAnimationFinished then frees the node.
 */
using Godot;

public partial class WaterDroplet : AnimatedSprite2D
{
    private float _targetGlobalPositionY;
    private Vector2 _velocity;

    public override void _Ready()
    {
        ZIndex = 5;
    }

    public override void _PhysicsProcess(double delta)
    {
        float floatDelta = (float)delta;
        _velocity.Y += General.GravityMultiplier * floatDelta;

        // Tests the next position before moving, so the droplet snaps exactly onto the target
        // instead of overshooting it. It then stops its physics updates.
        if ((GlobalPosition + _velocity * floatDelta).Y >= _targetGlobalPositionY)
        {
            SetGlobalPosition(new Vector2(GlobalPosition.X, _targetGlobalPositionY));
            Play();
            SetPhysicsProcess(false);
            return;
        }

        GlobalPosition += _velocity * floatDelta;
    }

    public void SetTargetGlobalPositionY(float targetGlobalPositionY) => _targetGlobalPositionY = targetGlobalPositionY;
    private void OnAnimationFinished() => QueueFree();
}
