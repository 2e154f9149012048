/*
 * Removes the whole crystal group once its timer fires.
 */
using Godot;

public partial class SpiderCrystals : Node2D
{
	#region Signal callbacks
	private void OnTimerTimeout() => QueueFree();
	#endregion
}
