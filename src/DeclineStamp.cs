/*
 * Plays the Ready animation on reset and the Stamp animation when a left mouse button event
 * reaches this control.
 */
using Godot;

public partial class DeclineStamp : Control
{
	public static readonly StringName ReadyAnimationName = new("Ready");
	private static readonly StringName _stampAnimationName = new("Stamp");

	[Export]
	private AnimationPlayer? _animationPlayer;

	public void Reset()
	{
		_animationPlayer?.Play(ReadyAnimationName);
	}

	private void OnGuiInput(InputEvent inputEvent)
	{
		// Only the button index is matched, so other mouse buttons leave the current animation
		// playing.
		if (inputEvent is InputEventMouseButton { ButtonIndex: MouseButton.Left })
			_animationPlayer?.Play(_stampAnimationName);
	}
}
