/*
 * Shows an invite prompt for a house or party invite and forwards the player's choice to the popup
 * message. Each display call resets both stamps, writes the inviter's name into the label and
 * shows the section. Completing the accept or decline stamp then calls RespondToInvite with true
 * or false. Any exported node left unassigned is skipped.
 */
using Godot;

public partial class InviteSection : VBoxContainer
{
	[Export]
	private Stamp _acceptStamp;
	[Export]
	private Stamp _declineStamp;
	[Export]
	private Label _inviteLabel;
	[Export]
	private PopupMessage _popupMessage;

	public override void _Ready()
	{
		if (_acceptStamp is not null) _acceptStamp.StampCompleted += OnAcceptStampStampCompleted;
		if (_declineStamp is not null) _declineStamp.StampCompleted += OnDeclineStampStampCompleted;
	}

	public void DisplayHouseInvite(string inviterCharacterName)
	{
		// Both stamps are reset on every display so the section can be reused for successive
		// invites.
		_acceptStamp?.Reset();
		_declineStamp?.Reset();
		_inviteLabel?.SetText($"{inviterCharacterName} invited you to their house");

		Show();
	}

	public void DisplayPartyInvite(string inviterCharacterName)
	{
		_acceptStamp?.Reset();
		_declineStamp?.Reset();
		_inviteLabel?.SetText($"{inviterCharacterName} invited you to their party");

		Show();
	}

	private void OnAcceptStampStampCompleted()
	{
		_popupMessage?.RespondToInvite(true);
	}

	private void OnDeclineStampStampCompleted()
	{
		_popupMessage?.RespondToInvite(false);
	}
}
