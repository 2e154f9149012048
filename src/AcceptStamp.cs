/*
 * Plays the Ready animation on reset and the Stamp animation when a left mouse button event
 * reaches this control.
 */
using Godot;

public partial class AcceptStamp : Control
{
	public static readonly StringName ReadyAnimationName = new("Ready");
	private static readonly StringName _stampAnimationName = new("Stamp");

	[Export]
	private AnimationPlayer? _animationPlayer;

	public void Reset()
	{
		// Does nothing if no animation player was assigned to the exported field.
		_animationPlayer?.Play(ReadyAnimationName);
	}

	private void OnGuiInput(InputEvent inputEvent)
	{
		if (inputEvent is InputEventMouseButton { ButtonIndex: MouseButton.Left })
			_animationPlayer?.Play(_stampAnimationName);
	}
}
