/*
 * Sends a house invite for a typed character name through the RPC handler, then clears the input
 * and hides the panel.
 */
using Godot;

public partial class InvitePlayerPanel : PanelContainer
{
	[Export] private AlphanumericInput _playerNameInput;

	public override void _Ready() => _playerNameInput?.SetMaxLength(15);

	public void Close()
	{
		_playerNameInput?.Clear();
		Hide();
	}

	private void OnConfirmButtonPressed()
	{
		string characterName = _playerNameInput?.Text ?? string.Empty;
		// An invalid name leaves the panel open with its text kept.
		if (CharacterNameValidator.IsValidFormat(characterName) is false) return;
		Nodes.RpcHandler?.SendPlayerHouseInviteByNameInitiated(characterName);
		_playerNameInput?.Clear();
		Hide();
	}

	private void OnCancelButtonPressed() => Close();
}
