/*
 * Shows a panel of an NPC's party quests and caches each NPC's quest list after the first server
 * reply. Display first checks that the player is in a party. It then fills the option slots from
 * the cache, or hides their stamps and requests the list through the RPC handler; the list comes
 * back through SetPartyQuestOptions. Global quest events track the active quest id and whether it
 * can be completed, and both are passed to every slot on configure. Completion or withdrawal
 * clears this state. Handlers attach in the constructor and detach in _ExitTree.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class QuestBoard : TextureRect
{
    #region Delegates and Events

    public delegate void QuestSelectedEventHandler();
    public event QuestSelectedEventHandler QuestSelected;

    #endregion

    #region Fields

    [Export]
    private PartyQuestOption[] _partyQuestOptions;

    private NpcIdentifier? _activeNpcIdentifier;
    private uint? _activeUniqueIdentifier;
    private bool _activeQuestCompletable;
    /// <summary>
    /// Keyed by NPC, then by quest id. Entries stay until Clear, so a repeated Display for the same
    /// NPC sends no new request.
    /// </summary>
    private Dictionary<NpcIdentifier, Dictionary<uint, PartyQuest>> _partyQuestsLookup = [];

    #endregion

    #region Getters and Setters

    /// <summary>
    /// Null when there is no active quest, no slots, or no slot whose UniqueIdentifier matches.
    /// </summary>
    private PartyQuestOption ActivePartyQuestOption =>
        _activeUniqueIdentifier == null ? null : _partyQuestOptions?.FirstOrDefault(o => o.UniqueIdentifier == _activeUniqueIdentifier);

    #endregion

    #region Event Handlers

    public QuestBoard()
    {
        Events.PartyQuestCompleted += OnPartyQuestCompleted;
        Events.PartyQuestInitiated += OnPartyQuestInitiated;
        Events.PartyQuestObjectivesCompleted += OnPartyQuestObjectivesCompleted;
        Events.PartyWithdrawn += OnPartyWithdrawn;
    }

    public override void _ExitTree()
    {
        Events.PartyQuestCompleted -= OnPartyQuestCompleted;
        Events.PartyQuestInitiated -= OnPartyQuestInitiated;
        Events.PartyQuestObjectivesCompleted -= OnPartyQuestObjectivesCompleted;
        Events.PartyWithdrawn -= OnPartyWithdrawn;
    }

    public void Display(NpcIdentifier npcIdentifier)
    {
        _activeNpcIdentifier = npcIdentifier;
        var player = GetNode<Player>(NodePaths.Player);
        if (!player.PartyHandler.IsInParty)
        {
            Events.InvokePlayerActionFailed(PlayerActionFailureReason.NotInParty);
            // Close still raises the interaction-ended event, because _activeNpcIdentifier was set
            // above.
            Close();
            return;
        }
        if (_partyQuestsLookup.ContainsKey(npcIdentifier))
        {
            DisplayPartyQuestOptions(npcIdentifier);
            Show();
            return;
        }
        foreach (var option in _partyQuestOptions ?? [])
        {
            option.HideStamp();
        }
        Show();
        Nodes.RpcHandler?.SendPartyQuestsRequested(npcIdentifier);
    }

    public void SetPartyQuestOptions(NpcIdentifier npcIdentifier, Dictionary<uint, PartyQuest> partyQuests)
    {
        _partyQuestsLookup[npcIdentifier] = partyQuests;
        DisplayPartyQuestOptions(npcIdentifier);
    }

    private void DisplayPartyQuestOptions(NpcIdentifier npcIdentifier)
    {
        if (!_partyQuestsLookup.TryGetValue(npcIdentifier, out var partyQuests))
        {
            return;
        }
        // Slots pair with quests one to one in dictionary enumeration order. If the counts differ
        // (for example 3 quests and 4 slots), nothing is configured and the slots keep their old
        // content.
        if (partyQuests.Count != _partyQuestOptions?.Length)
        {
            return;
        }
        var index = 0;
        foreach (var partyQuest in partyQuests)
        {
            _partyQuestOptions[index].Configure(partyQuest.Key, partyQuest.Value, _activeUniqueIdentifier, _activeQuestCompletable);
            index++;
        }
    }

    public void NotifyQuestSelected()
    {
        QuestSelected?.Invoke();
    }

    public void Close()
    {
        // This is null after a Close, so calling Close again raises no second ended event.
        if (_activeNpcIdentifier != null)
        {
            Events.InvokeNpcInteractionEnded((NpcIdentifier)_activeNpcIdentifier);
        }
        _activeNpcIdentifier = null;
        Hide();
    }

    public void ProcessPartyQuestCompletionFailed()
    {
        ActivePartyQuestOption?.ResetStamp();
    }

    public void ProcessPartyQuestDisplayFailed() => Close();

    private void OnPartyQuestInitiated(uint uniqueIdentifier, PartyQuest partyQuest)
    {
        _activeUniqueIdentifier = uniqueIdentifier;
        ActivePartyQuestOption?.SetActive(false);
    }

    private void Clear()
    {
        _activeUniqueIdentifier = null;
        _activeQuestCompletable = false;
        // Emptying the cache makes the next Display request fresh lists from the server.
        _partyQuestsLookup.Clear();
    }

    private void OnPartyQuestObjectivesCompleted() => _activeQuestCompletable = true;
    private void OnPartyQuestCompleted()
    {
        Clear();
        Close();
    }
    private void OnPartyWithdrawn() => Clear();

    private void OnExitTabPressed() => Close();

    #endregion
}
