using Godot;

public partial class PlayerEffect : Node2D
{
	private static readonly StringName _effectAnimationName = new StringName("Effect"); // @final: The name of this animation will never change
	
	[Export]
	private AnimationPlayer _animationPlayer;
	
	/// <summary>
	/// Starts hidden every time it enters the tree, and Play never calls Show.
	/// </summary>
	public override void _EnterTree() => Hide();
	
	public void Play()
	{
		_animationPlayer?.Play(_effectAnimationName);
	}
}
