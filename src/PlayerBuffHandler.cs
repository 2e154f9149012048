using System.Collections.Generic;
using Godot;

/// <summary>
/// Keeps the player's active status afflictions and announces buffs and afflictions to the user
/// interface. The server decides when an affliction ends and sends its removal.
/// </summary>
public partial class PlayerBuffHandler : Node
{
	[Export] private Player _player;

	private readonly HashSet<StatusAffliction> _statusAfflictions = [];

	public void AddBuff(StatModifier effect, float multiplier, float duration)
	{
		Events.InvokePlayerBuffAdded(effect, multiplier, duration);
	}

	/// <summary>
	/// A null duration means the affliction lasts until it is removed.
	/// </summary>
	public void AddStatusAffliction(StatusAffliction statusAffliction, float? duration)
	{
		_statusAfflictions.Add(statusAffliction);
		_player?.StatHandler.RefreshPlayerMovement();

		Events.InvokePlayerStatusAfflictionAdded(statusAffliction, duration);
	}

	public void RemoveStatusAffliction(StatusAffliction statusAffliction)
	{
		if (!_statusAfflictions.Remove(statusAffliction)) return;

		_player?.StatHandler.RefreshPlayerMovement();

		Events.InvokePlayerStatusAfflictionRemoved(statusAffliction);
	}

	public bool HasStatusAffliction(StatusAffliction statusAffliction) => _statusAfflictions.Contains(statusAffliction);

	/// <summary>
	/// Drops every buff and affliction, as on death.
	/// </summary>
	public void Clear()
	{
		_statusAfflictions.Clear();
		_player?.StatHandler.RefreshPlayerMovement();

		Events.InvokePlayerBuffsCleared();
	}
}
