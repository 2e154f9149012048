/*
 * Queues popup messages so only one shows at a time: party and house invitations, quest reward
 * summaries and quest reward-choice prompts. Each Display method either makes its message the
 * active one and shows its section, or appends it to the pending list while another is active.
 * Responding, dismissing or sending selections clears the active message, and
 * DisplayNextMessageOrHide then takes the oldest pending message, or hides every section and plays
 * the close animation when none are left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

public partial class PopupMessage : Control
{
	/// <summary>
	/// Static, so it is shared by every PopupMessage; the first _Ready resolves it and later
	/// instances keep that node.
	/// </summary>
	private static SoundEffectPlayer _soundEffectPlayer = null;

	[Export] private AnimationPlayer _animationPlayer;
	[Export] private InviteSection _inviteSection;
	[Export] private QuestRewardsSection _questRewardsSection;
	[Export] private RewardSelectionSection _rewardSelectionSection;

	/// <summary>
	/// Null means nothing is showing. Each Display method checks this to choose between showing now
	/// and queuing.
	/// </summary>
	private IPopupMessageData _activeMessage = null;
	/// <summary>
	/// First in, first out: messages are appended at the end and taken from index 0.
	/// </summary>
	private List<IPopupMessageData> _pendingMessages = new();

	private static readonly StringName _closeAnimationName = new("Close");
	private static readonly StringName _openAnimationName = new("Open");

	public override void _Ready()
	{
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
	}

	public void DisplayHouseInvite(HouseInvitation houseInvitation)
	{
		if (_activeMessage is not null)
		{
			_pendingMessages.Add(houseInvitation);
			return;
		}
		_activeMessage = houseInvitation;
		_inviteSection?.DisplayHouseInvite(houseInvitation.InviterName);
		Open();
	}

	public void DisplayPartyInvite(PartyInvitation partyInvitation)
	{
		if (_activeMessage is not null)
		{
			_pendingMessages.Add(partyInvitation);
			return;
		}
		_activeMessage = partyInvitation;
		_inviteSection?.DisplayPartyInvite(partyInvitation.InviterName);
		Open();
	}

	public void DisplayQuestRewards(QuestRewardsMessage questRewardsMessage)
	{
		if (_activeMessage is not null)
		{
			_pendingMessages.Add(questRewardsMessage);
			return;
		}
		_activeMessage = questRewardsMessage;
		// If the section reports nothing to show (an unknown quest or no completion rewards), the
		// message is dismissed and the popup moves on to the next one.
		bool canBeDisplayed =  _questRewardsSection?.DisplayQuestRewards(questRewardsMessage.QuestIdentifier, questRewardsMessage.RewardSelections) ?? false;
		if (!canBeDisplayed)
		{
			DismissQuestRewards();
			return;
		}
		Open();
	}

	public void DisplayQuestRewardsSelection(QuestRewardsSelectionMessage questRewardsSelectionMessage)
	{
		if (_activeMessage is not null)
		{
			// A prompt for the quest whose prompt is already showing is dropped instead of queued,
			// so the same choice is not asked twice.
			if (_activeMessage is QuestRewardsSelectionMessage activeMessage && activeMessage.QuestIdentifier == questRewardsSelectionMessage.QuestIdentifier)
			{
				return;
			}
			_pendingMessages.Add(questRewardsSelectionMessage);
			return;
		}
		// This runs only when nothing is active, and a message taken from the queue has already
		// been removed from it. So a match here is a second copy still waiting, and this call
		// returns without showing, leaving that copy in the queue.
		if (_pendingMessages.Any(message => message is QuestRewardsSelectionMessage pendingMessage && pendingMessage.QuestIdentifier == questRewardsSelectionMessage.QuestIdentifier))
		{
			return;
		}
		_activeMessage = questRewardsSelectionMessage;
		_rewardSelectionSection?.DisplayItemRewardSelection(questRewardsSelectionMessage.RewardItemChoices);
		Open();
	}

	private void Open()
	{
		_animationPlayer?.Play(_openAnimationName);
		// Every kind of message, quest rewards included, opens with the Invitation sound.
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Invitation);
	}

	public void RespondToInvite(bool accepted)
	{
		switch (_activeMessage)
		{
			case PartyInvitation partyInvitation:
				Nodes.RpcHandler?.SendPlayerPartyInviteResponseInitiated(partyInvitation.PartyId, accepted);
				break;
			case HouseInvitation houseInvitation:
				Nodes.RpcHandler?.SendPlayerHouseInviteResponseInitiated(houseInvitation.InviterName, accepted);
				break;
		}
		// The type is read before the active message is cleared because the filter below needs it.
		PopupMessageType? respondedType = _activeMessage?.Type;
		_activeMessage = null;
		// Accepting drops all queued messages of the same type; for example, accepting a party
		// invite discards other pending party invites. Declining keeps them queued.
		if (accepted && _pendingMessages is not null && _pendingMessages.Count > 0)
		{
			_pendingMessages = _pendingMessages.Where(i => i.Type != respondedType).ToList();
		}
		DisplayNextMessageOrHide();
	}

	public void DismissQuestRewards()
	{
		_activeMessage = null;
		DisplayNextMessageOrHide();
	}

	public void SendQuestRewardSelections(List<int> rewardSelections)
	{
		// If the active message is of another kind, nothing is sent, but it is still cleared and
		// the queue advances.
		if (_activeMessage is QuestRewardsSelectionMessage questRewardSelectionMessage)
		{
			Nodes.RpcHandler?.SendPlayerQuestCompletionRequest(questRewardSelectionMessage.QuestIdentifier, questRewardSelectionMessage.NpcIdentifier, rewardSelections);
		}
		_activeMessage = null;
		DisplayNextMessageOrHide();
	}

	private void DisplayNextMessageOrHide()
	{
		if (_pendingMessages.Count > 0)
		{
			// _activeMessage is null here, so the Display call below shows this message at once
			// instead of queuing it again. The other sections are hidden first, and the matching
			// section is shown by that Display call.
			IPopupMessageData messageData = _pendingMessages[0];
			_pendingMessages.RemoveAt(0);
			switch (messageData)
			{
				case PartyInvitation partyInvitation:
					_questRewardsSection?.Hide();
					_rewardSelectionSection?.Hide();
					DisplayPartyInvite(partyInvitation);
					break;
				case HouseInvitation houseInvitation:
					_questRewardsSection?.Hide();
					_rewardSelectionSection?.Hide();
					DisplayHouseInvite(houseInvitation);
					break;
				case QuestRewardsMessage questRewardsMessage:
					_inviteSection?.Hide();
					_rewardSelectionSection?.Hide();
					DisplayQuestRewards(questRewardsMessage);
					break;
				case QuestRewardsSelectionMessage questRewardsSelectionMessage:
					_inviteSection?.Hide();
					_questRewardsSection?.Hide();
					DisplayQuestRewardsSelection(questRewardsSelectionMessage);
					break;
			}
		}
		else
		{
			_inviteSection?.Hide();
			_questRewardsSection?.Hide();
			_rewardSelectionSection?.Hide();
			Close();
		}
	}

	private void Close()
	{
		_animationPlayer?.Play(_closeAnimationName);
	}
}
