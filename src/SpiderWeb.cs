/*
 * Moves a web at a fixed speed in the direction given to SetDirection, and frees it after a fixed
 * duration.
 */
using Godot;

public partial class SpiderWeb : AnimatedSprite2D
{
	#region Property backings
	private Vector2 _direction;
	#endregion

	#region Overrides
	public override void _Ready()
	{
		GetTree().CreateTimer(EnemyData.SpiderWebDuration).Timeout += QueueFree;
	}

	public override void _PhysicsProcess(double delta)
	{
		// Normalizing keeps the speed fixed whatever the direction's length.
		Translate(_direction.Normalized() * EnemyData.SpiderWebSpeed * (float)delta);
	}
	#endregion

	#region Custom methods
	public void SetDirection(Vector2 direction)
	{
		_direction = direction;
		FlipH = _direction == Vector2.Left;
	}
	#endregion
}
