/*
 * Moves a crystal sprite along a falling arc, turns it to face its motion, and frees it when its
 * area touches a body.
 */
using Godot;

public partial class Crystal : Sprite2D
{
	#region Constants
	private static readonly Vector2 _gravity = new(0, General.GravityMultiplier);
	#endregion

	#region Property backings
	[Export] private int _index;
	private Vector2 _velocity;
	#endregion

	#region Overrides
	public override void _Ready()
	{
		// Modulo wraps the index, so index 5 with four velocities picks entry 1.
		_velocity = EnemyData.SpiderCrystalVelocities[_index % EnemyData.SpiderCrystalVelocities.Count];
	}

	public override void _PhysicsProcess(double delta)
	{
		_velocity += _gravity * (float)delta;
		Position += _velocity * (float)delta;

		Rotation = _velocity.Angle();
	}
	#endregion

	#region Signal callbacks
	private void OnAreaBodyEntered(Node2D body) => QueueFree();
	#endregion
}
