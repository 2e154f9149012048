/*
 * Shows one party quest's objectives and rewards on a panel, with a stamp that sends a request
 * over RPC to start or complete that quest. Configure sets the panel's state and stamp from the
 * active quest id: with no active quest the stamp is reset, with another quest active it is
 * disabled, and with this quest active it is either stamped or reset for completion. When the
 * quest board raises QuestSelected, the stamp is enabled again.
 */
using Godot;

public partial class PartyQuestOption : PanelContainer {
    /// <summary>
    /// Null means this quest is not active, which is the only state in which stamping sends an
    /// initiation request.
    /// </summary>
    private State? _state;
    [Export] private QuestBoard _questBoard;
    [Export] private VBoxContainer _objectivesContainer;
    [Export] private VBoxContainer _rewardsContainer;
    [Export] private Stamp _acceptStamp;

    public uint UniqueIdentifier { get; private set; }

    public override void _Ready() {
        if (_acceptStamp != null) {
            _acceptStamp.StampInitiated += OnAcceptStampStampInitiated;
            _acceptStamp.StampCompleted += OnAcceptStampStampCompleted;
        }

        if (_questBoard != null) _questBoard.QuestSelected += OnQuestSelected;
    }

    public override void _ExitTree() {
        // Unsubscribing stops the board from keeping a handler that points at this removed node.
        if (_questBoard != null) _questBoard.QuestSelected -= OnQuestSelected;
    }

    public void Configure(uint uniqueIdentifier, PartyQuest partyQuest, uint? activeUniqueIdentifier, bool activeQuestCompletable) {
        UniqueIdentifier = uniqueIdentifier;

        if (_objectivesContainer != null) QuestDisplayHandler.DisplayQuestObjectives(_objectivesContainer, partyQuest.Objectives, QuestState.Available, false);
        if (_rewardsContainer != null) QuestDisplayHandler.DisplayQuestRewards(_rewardsContainer, partyQuest.Rewards);

        _acceptStamp?.Show();

        if (activeUniqueIdentifier == null) {
            _state = null;
            ResetStamp();
        } else if (activeUniqueIdentifier != UniqueIdentifier) {
            _state = null;
            _acceptStamp?.SetDisabled(true);
        } else if (activeQuestCompletable) {
            SetCompletable();
        } else {
            SetActive(true);
        }
    }

    public void HideStamp() {
        _acceptStamp?.Hide();
    }

    public void SetActive(bool updateStamp) {
        _state = State.Active;

        if (updateStamp) _acceptStamp?.SetStamped();
    }

    public void ResetStamp() {
        _acceptStamp?.Reset();
    }

    private void SetCompletable() {
        _state = State.Completable;

        ResetStamp();
    }

    private void OnAcceptStampStampInitiated() {
        // Active and Completable panels ignore the start of a stamp.
        if (_state == null) {
            _questBoard?.NotifyQuestSelected();

            Nodes.RpcHandler?.SendPartyQuestInitiationRequest(UniqueIdentifier);
        }
    }

    private void OnAcceptStampStampCompleted() {
        // The completion request carries no id and is sent only after the stamp finishes while the
        // quest is completable.
        if (_state == State.Completable) Nodes.RpcHandler?.SendPartyQuestCompletionRequest();
    }

    private void OnQuestSelected() {
        _acceptStamp?.SetDisabled(false);
    }

    private enum State {
        Active, Completable
    }
}
