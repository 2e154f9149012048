/*
 * Keeps a Node2D hidden until Play shows it and runs the LevelUp animation.
 */
using Godot;

public partial class LevelUpEffect : Node2D
{
	[Export]
	private AnimationPlayer _animationPlayer;

	public override void _Ready()
	{
		Hide();
	}

	public void Play()
	{
		if (_animationPlayer is null)
		{
			return;
		}
		Show();
		_animationPlayer.Play("LevelUp");
	}
}
