/*
 * Shows a gas cloud drawn above default layers; after a set duration it fades its alpha to zero
 * over one second, then frees itself.
 */
using Godot;

public partial class SkunkGasCloud : AnimatedSprite2D
{
	#region Nodepaths
	private static readonly NodePath _alphaNodePath = new("self_modulate:a");
	#endregion

	#region Property backings
	[Export] private Timer _durationTimer;
	#endregion

	#region Overrides
	public override void _Ready()
	{
		ZIndex = 1;
		_durationTimer?.Start(EnemyData.SkunkGasCloudDuration);
	}
	#endregion

	#region Signal callbacks
	private void OnDurationTimerTimeout()
	{
		Tween tween = CreateTween();
		PropertyTweener tweener = tween.TweenProperty(this, _alphaNodePath, 0, 1f)
			.SetEase(Tween.EaseType.In);

		// Freeing waits for the fade to finish.
		tweener.Finished += QueueFree;
	}
	#endregion
}
