using Godot;

/// <summary>
/// Runs the player's actions that are not spells. A teleport marker teleports at once; the
/// house teleport is charged first (PlayerData.GetActionChargeDuration). The scene controller
/// then asks the server for the teleport.
/// </summary>
public partial class PlayerActionHandler : Node
{
	[Export] private Player _player;

	private PlayerAction? _chargingAction;
	private SceneTreeTimer _chargeTimer;

	public override void _Ready()
	{
		Events.PlayerActionInitiated += OnPlayerActionInitiated;
		Events.TeleportEntered += OnTeleportEntered;
	}

	public override void _ExitTree()
	{
		Events.PlayerActionInitiated -= OnPlayerActionInitiated;
		Events.TeleportEntered -= OnTeleportEntered;
	}

	private void OnPlayerActionInitiated(PlayerAction playerAction)
	{
		if (_player == null || _player.State != PlayerState.Active || !_player.InputsEnabled) return;

		_chargingAction = playerAction;
		_player.State = PlayerState.ChargingAction;

		_chargeTimer = GetTree().CreateTimer(PlayerData.GetActionChargeDuration(playerAction));
		_chargeTimer.Timeout += ChargeCompleted;
	}

	private void ChargeCompleted()
	{
		// A charge cancelled in the meantime has cleared the action.
		if (_chargingAction is not PlayerAction playerAction || _player == null) return;

		_chargingAction = null;
		_chargeTimer = null;
		_player.State = PlayerState.Active;

		if (playerAction == PlayerAction.Teleport)
			Events.InvokePlayerTeleportInitiated();
	}

	private void OnTeleportEntered(Vector2? targetPosition)
	{
		Events.InvokePlayerTeleportInitiated();
	}

	public void CancelActionCharge()
	{
		if (_chargeTimer != null) _chargeTimer.Timeout -= ChargeCompleted;

		_chargeTimer = null;
		_chargingAction = null;
	}

	public void ProcessTeleportCompleted()
	{
		CancelActionCharge();
	}

	public void ProcessActionFailed(PlayerAction playerAction)
	{
		CancelActionCharge();

		if (_player != null && _player.State == PlayerState.ChargingAction)
			_player.State = PlayerState.Active;
	}
}
