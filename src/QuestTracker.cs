/*
 * Drives a draggable on-screen panel that lists up to five tracked player quests plus an optional
 * party quest entry, reacting to global quest events and restoring its layout from game-world
 * settings. Event handlers update the tracked identifier set, the party flags and the entry nodes,
 * then call RefreshPanel to derive what is shown from that state. Changes made by the user are
 * pushed out through SaveSettings, which sends only the parts that changed. Quest entries are
 * named after their identifier so they can later be found and freed by name.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class QuestTracker : DraggableControl
{
    private static readonly PackedScene _questTrackerEntryScene = ResourceLoader.Load<PackedScene>("res://user_interface/quest_tracker/quest_tracker_entry/quest_tracker_entry.tscn");
    private static readonly CompressedTexture2D _checkmarkTexture = ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/general/check_red.png");
    /// <summary>
    /// Identifiers the player chose to track; also the input RefreshPanel uses to decide whether
    /// the panel is shown.
    /// </summary>
    private readonly HashSet<QuestIdentifier> _trackedQuestIdentifiers = new HashSet<QuestIdentifier>();

    private const int MAX_ENTRY_COUNT = 5;

    /// <summary>
    /// Static, so every tracker shares one player, looked up by whichever instance runs _Ready
    /// first.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    /// <summary>
    /// The user's choice to show the party quest, which is saved between sessions; it is kept apart
    /// from _hasActivePartyQuest, which says whether a party quest exists at all.
    /// </summary>
    private bool _partyQuestTracked;
    private bool _hasActivePartyQuest;

    #region Node Cache
    [Export] private PanelContainer _trackerPanel;
    [Export] private VBoxContainer _entryContainer;
    [Export] private VBoxContainer _partyQuestEntry;
    [Export] private Button _partyQuestEntryButton;
    [Export] private VBoxContainer _partyQuestObjectivesContainer;
    [Export] private TextureRect _closedTexture;

    [Export] private ExitTab _exitTab;
    #endregion

    public override void _Ready()
    {
        if (_soundEffectPlayer == null)
        {
            _soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        }

        Events.PartyQuestCompleted += OnPartyQuestCompleted;
        Events.PartyQuestInitiated += OnPartyQuestInitiated;
        Events.PartyQuestObjectivesChanged += OnPartyQuestObjectivesChanged;
        Events.PartyQuestRemoved += OnPartyQuestRemoved;
        Events.PartyQuestTrackingToggled += OnPartyQuestTrackingToggled;
        Events.PlayerInitialized += OnPlayerInitialized;
        Events.PlayerQuestsChanged += OnPlayerQuestsChanged;
        Events.QuestTrackingToggled += OnQuestTrackingToggled;

        // Restores the saved layout: hidden by default, and the current position when none is
        // stored.
        SetVisible(Settings.GetGameWorldSetting<bool>("quest_tracker_visible", false));
        SetGlobalPosition(Settings.GetGameWorldSetting<Vector2>("quest_tracker_position", GlobalPosition));

        _partyQuestTracked = Settings.GetGameWorldSetting<bool>("quest_tracker_party_quest_tracked", false);
    }

    public override void _ExitTree()
    {
        Events.PartyQuestCompleted -= OnPartyQuestCompleted;
        Events.PartyQuestInitiated -= OnPartyQuestInitiated;
        Events.PartyQuestObjectivesChanged -= OnPartyQuestObjectivesChanged;
        Events.PartyQuestRemoved -= OnPartyQuestRemoved;
        Events.PartyQuestTrackingToggled -= OnPartyQuestTrackingToggled;
        Events.PlayerInitialized -= OnPlayerInitialized;
        Events.PlayerQuestsChanged -= OnPlayerQuestsChanged;
        Events.QuestTrackingToggled -= OnQuestTrackingToggled;
    }

    public override void _GuiInput(InputEvent inputEvent)
    {
        if (inputEvent is InputEventMouseButton mouseButtonEvent)
        {
            // Any mouse button sets dragging from its pressed state, so a release ends the drag
            // and stores only the new position.
            Dragging = mouseButtonEvent.Pressed;

            if (!Dragging)
            {
                SaveSettings(false, false);
            }
            
            AcceptEvent();
        }

        else if (Viewport != null && Dragging && inputEvent is InputEventMouseMotion mouseMotionEvent)
        {
            // Moves by the motion delta and clamps to the visible viewport size so the panel
            // cannot be dragged off screen.
            var adjustedPosition = Position + mouseMotionEvent.Relative;
            var clampedPosition = GetClampedPosition(adjustedPosition, (Vector2I)Viewport.GetVisibleRect().Size);
            SetPosition(clampedPosition);

            AcceptEvent();
        }
    }

    public void SaveSettings(bool includeQuests, bool includePartyQuest)
    {
        var visible = Visible;
        var position = GlobalPosition;
        // A null part means it is left out of this update; the set itself is passed, not a
        // snapshot.
        var quests = includeQuests ? _trackedQuestIdentifiers : null;
        var partyQuestTracked = includePartyQuest ? _partyQuestTracked : (bool?)null;

        Events.InvokeQuestTrackerUpdated(visible, position, quests, partyQuestTracked);
    }

    private void UpdatePartyQuestObjectives(List<QuestObjective> objectives)
    {
        if (_partyQuestObjectivesContainer != null) QuestDisplayHandler.DisplayQuestObjectives(_partyQuestObjectivesContainer, objectives, QuestState.Active, false);

        // All returns true on an empty list, so a party quest with no objectives shows the
        // checkmark.
        var isPartyComplete = objectives.All(o => o.Completed);
        _partyQuestEntryButton?.SetButtonIcon(isPartyComplete ? _checkmarkTexture : null);
    }

    private void ClearPartyQuest()
    {
        var childCount = _partyQuestObjectivesContainer?.GetChildCount() ?? 0;
        for (var i = 0; i < childCount; i++)
        {
            // Freeing is queued, so the old objective nodes remain children until the end of the
            // frame.
            _partyQuestObjectivesContainer?.GetChild(i)?.QueueFree();
        }

        _partyQuestEntry?.Hide();
        _hasActivePartyQuest = false;

        RefreshPanel();
    }

    private void OnPartyQuestCompleted()
    {
        ClearPartyQuest();
    }

    private void OnPartyQuestInitiated(uint uniqueIdentifier, PartyQuest partyQuest)
    {
        _hasActivePartyQuest = true;
        UpdatePartyQuestObjectives(partyQuest.Objectives);

        RefreshPanel();
    }

    private void OnPartyQuestObjectivesChanged(List<QuestObjective> objectives)
    {
        UpdatePartyQuestObjectives(objectives);
    }

    private void OnPartyQuestRemoved()
    {   
        ClearPartyQuest();
    }

    private void OnPartyQuestTrackingToggled()
    {
        // Flips the saved flag; the entry's final visibility is still set by RefreshPanel from
        // both party flags.
        _partyQuestTracked = !_partyQuestTracked;

        var trackerVisible = IsVisible();
        if (!trackerVisible)
        {
            // Toggling while the tracker is hidden first reveals it, and then the hide branch
            // below is skipped.
            Show();
        }

        if (_partyQuestTracked)
        {
            _partyQuestEntry?.Show();
        }
        else if (trackerVisible)
        {
            _partyQuestEntry?.Hide();
        }

        RefreshPanel();
        SaveSettings(false, true);
    }

    private void OnPlayerQuestsChanged(HashSet<QuestIdentifier> availableQuests, Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests, HashSet<QuestIdentifier> completedQuests)
    {
        foreach (var questIdentifier in _trackedQuestIdentifiers)
        {
            if (!activeQuests.ContainsKey(questIdentifier))
            {
                RemoveEntry(questIdentifier);
            }
        }

        RefreshPanel();
    }

    private void OnQuestTrackingToggled(QuestIdentifier questIdentifier)
    {
        var player = Nodes.Global?.GetPlayer();
        if (player == null)
        {
            return;
        }

        var trackerVisible = IsVisible();

        if (!trackerVisible)
        {
            Show();
        }

        var displayName = QuestData.GetQuestTemplate(questIdentifier)?.DisplayName;
        if (string.IsNullOrEmpty(displayName))
        {
            return;
        }

        // Add returns false for an identifier that is already tracked, so a second toggle falls
        // through to removal. For example, toggling a tracked quest while the panel is hidden only
        // shows the panel; the same toggle while it is visible untracks the quest.
        if (player.QuestHandler.ActiveQuests.TryGetValue(questIdentifier, out var objectives) && _trackedQuestIdentifiers.Add(questIdentifier))
        {
            AddEntry(questIdentifier, displayName, objectives);
        }
        else if (trackerVisible)
        {
            RemoveEntry(questIdentifier);
        }

        RefreshPanel();
        // Persists only the quest list, because the party flag is unchanged here.
        SaveSettings(true, false);
    }

    private void RemoveEntry(QuestIdentifier questIdentifier)
    {
        _trackedQuestIdentifiers.Remove(questIdentifier);
        // Finds the entry by the node name that AddEntry gave it from the identifier.
        _entryContainer?.GetNodeOrNull<QuestTrackerEntry>(questIdentifier.ToString())?.QueueFree();
    }

    private void OnPlayerInitialized(Player player)
    {
        // Rebuilds entries from the saved identifiers; any that are no longer active quests, or
        // that have no display name, are not tracked.
        var trackedQuestIdentifiers = Settings.GetTrackedQuestIdentifiers();
        var failedQuestIdentifiers = new List<QuestIdentifier>();

        foreach (var questIdentifier in trackedQuestIdentifiers)
        {
            if (!player.QuestHandler.ActiveQuests.TryGetValue(questIdentifier, out var objectives))
            {
                failedQuestIdentifiers.Add(questIdentifier);
                continue;
            }

            var displayName = QuestData.GetQuestTemplate(questIdentifier)?.DisplayName;
            if (string.IsNullOrEmpty(displayName))
            {
                continue;
            }

            _trackedQuestIdentifiers.Add(questIdentifier);
            AddEntry(questIdentifier, displayName, objectives);
        }

        _trackedQuestIdentifiers.ExceptWith(failedQuestIdentifiers);

        RefreshPanel();
    }

    private void AddEntry(QuestIdentifier questIdentifier, string displayName, List<QuestObjective> objectives)
    {
        // The cap counts existing child nodes, so with five entries present no node is made, even
        // though the callers have already added the identifier to the set.
        var childCount = _entryContainer?.GetChildCount() ?? 0;
        if (childCount >= MAX_ENTRY_COUNT)
        {
            return;
        }

        var questTrackerEntry = _questTrackerEntryScene.Instantiate<QuestTrackerEntry>();
        questTrackerEntry.SetName(questIdentifier.ToString());
        // The readable-name flag keeps the name set just above, which RemoveEntry depends on.
        _entryContainer?.AddChild(questTrackerEntry, true);
        questTrackerEntry.SetQuestData(questIdentifier, displayName, objectives);
    }

    private void RefreshPanel()
    {
        // The panel is shown when either a tracked, active party quest or any tracked quest
        // exists. For example, an active but untracked party quest with no tracked quests hides
        // the panel and shows the closed texture.
        var trackerVisible = (_hasActivePartyQuest && _partyQuestTracked) || _trackedQuestIdentifiers.Any();

        _trackerPanel?.SetVisible(trackerVisible);
        _partyQuestEntry?.SetVisible(_hasActivePartyQuest && _partyQuestTracked);

        _exitTab?.SetVisible(trackerVisible);
        _closedTexture?.SetVisible(!trackerVisible);
    }

    private void OnPartyQuestEntryButtonPressed()
    {
        // Selecting the party entry only raises an event; this class takes no further action.
        Events.InvokePartyQuestTrackerEntrySelected();
    }

    private void OnExitTabPressed()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);

        foreach (var questIdentifier in _trackedQuestIdentifiers)
        {
            RemoveEntry(questIdentifier);
        }

        // Closing untracks the party quest without clearing _hasActivePartyQuest, so the party
        // entry stays hidden until it is tracked again.
        _partyQuestTracked = false;

        RefreshPanel();
        // Saves everything, since both the quest list and the party flag may have changed.
        SaveSettings(true, true);
    }
}
