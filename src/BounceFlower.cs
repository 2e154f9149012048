using Godot;

/// <summary>
/// Flowers that bounce the player to a predefined height when they hit them.
/// </summary>
public partial class BounceFlower : Area2D
{
	/// <summary>
	/// Negative because Godot's 2D Y axis points down, so this upward speed replaces the player's
	/// vertical velocity on contact.
	/// </summary>
	private const float BounceForce = -750f;

	[Export] private AudioStreamPlayer2D _audioStreamPlayer;

	[Export] private AnimatedSprite2D _animatedSprite;

	public override void _Ready()
	{
		_audioStreamPlayer?.SetBus(General.SoundEffectsBusName);
	}

	private void OnBodyEntered(Node2D body)
	{
		// Only the player bounces; every other body entering the area is ignored.
		if (body is not Player player) return;
		player.OverrideVerticalVelocity(BounceForce);
		_audioStreamPlayer?.Play();
		_animatedSprite?.Play();
	}
}
