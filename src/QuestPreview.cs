/*
 * Shows the detail panel for one selected quest and keeps it in step with the player's quest
 * lists. DisplayQuestDetails records which quest and state are shown and switches between
 * sections: availability text for available quests, live objectives and a forfeit button for
 * active ones, and final objectives and rewards for completed ones. _Ready builds a quest-to-NPC
 * lookup and subscribes to two quest events, and _ExitTree removes those subscriptions. The
 * handlers redraw the panel when the shown quest moves between lists or when its objectives
 * change. The track and forfeit handlers send the current quest identifier outward.
 */
using System.Collections.Generic;
using Godot;

public partial class QuestPreview : VBoxContainer
{
    private Player _player;
    /// <summary>
    /// Filled once in _Ready and read only when an available quest is shown, to name who gives it.
    /// </summary>
    private readonly Dictionary<QuestIdentifier, NpcIdentifier> _questNpcLookup = new Dictionary<QuestIdentifier, NpcIdentifier>();

    [Export]
    private MarginContainer _questAvailabilityContainer;
    [Export]
    private Label _questGiverLabel;
    [Export]
    private Label _regionLabel;
    [Export]
    private TextureRect _regionIcon;
    [Export]
    private Label _questDisplayName;
    /// <summary>
    /// Null until the first DisplayQuestDetails call. Together with _questState it forms the pair
    /// that the early-return guard compares.
    /// </summary>
    private QuestIdentifier? _questIdentifier;
    [Export]
    private ScrollContainer _scrollContainer;
    [Export]
    private VBoxContainer _questObjectivesContainer;
    [Export]
    private PanelContainer _questObjectivesWrapper;
    [Export]
    private VBoxContainer _questRewardsContainer;
    [Export]
    private PanelContainer _questRewardsWrapper;
    private QuestState? _questState;
    [Export(PropertyHint.None, "")]
    private AudibleButton _trackButton;
    [Export]
    private AudibleButton _forfeitButton;
    [Export]
    private Label _noObjectivesLabel;
    [Export]
    private Label _noRewardsLabel;

    public override void _Ready()
    {
        _player = GetNode<Player>(NodePaths.Player);

        Events.PlayerActiveQuestsChanged += OnPlayerActiveQuestsChanged;
        Events.PlayerQuestsChanged += OnPlayerQuestsChanged;

        foreach (var npc in NpcData.NpcTemplates)
        {
            foreach (var questIdentifier in npc.Value.InitiableQuests)
            {
                // TryAdd keeps the first NPC met in enumeration order when several NPCs offer the
                // same quest. Later ones are skipped without throwing.
                _questNpcLookup.TryAdd(questIdentifier, npc.Key);
            }
        }
    }

    public override void _ExitTree()
    {
        // Removes exactly the two handlers added in _Ready, so they stop being invoked on this
        // node once it leaves the tree.
        Events.PlayerActiveQuestsChanged -= OnPlayerActiveQuestsChanged;
        Events.PlayerQuestsChanged -= OnPlayerQuestsChanged;
    }

    public void DisplayQuestDetails(QuestTemplate questTemplate, QuestState questState)
    {
        // On the first call the null fields never equal a real identifier, so the body runs.
        // Repeating the same quest and state returns early, so the scroll position and sections
        // are not reset.
        if (_questIdentifier == questTemplate.Identifier && _questState == questState) { return; }

        _questIdentifier = questTemplate.Identifier;
        _questState = questState;

        _questDisplayName?.SetText(questTemplate.DisplayName);
        // The scroll position returns to the top whenever a different quest or state is displayed.
        _scrollContainer?.SetVScroll(0);
        _trackButton?.SetVisible(questState == QuestState.Active);

        switch (questState)
        {
            case QuestState.Available:
                _regionLabel?.SetText("Available in the " + MapDisplayHandler.GetRegionNameByRegionIdentifier(questTemplate.Region) + " region");
                _regionIcon?.SetTexture(QuestSelector.GetRegionIcon(questTemplate.Region));

                // A quest that no NPC lists stays null here, which hides the quest-giver line.
                NpcIdentifier? npcIdentifier = _questNpcLookup.TryGetValue(questTemplate.Identifier, out var identifier) ? identifier : null;

                if (!npcIdentifier.HasValue)
                {
                    _questGiverLabel?.Hide();
                }
                else
                {
                    _questGiverLabel?.SetText("See " + NpcDisplayHandler.GetNpcName(npcIdentifier) + " to accept this quest.");
                    _questGiverLabel?.Show();
                }

                _questAvailabilityContainer?.Show();
                _questObjectivesWrapper?.Hide();
                _questRewardsWrapper?.Hide();
                _forfeitButton?.Hide();

                break;

            case QuestState.Active:
                // If there is no player, or the quest is absent from ActiveQuests, this returns
                // after the new identifier and state are recorded and leaves the sections as they
                // were.
                if (!(_player?.QuestHandler.ActiveQuests.TryGetValue(_questIdentifier.Value, out var objectives) ?? false)) { return; }

                _questAvailabilityContainer?.Hide();
                _questRewardsWrapper?.Hide();
                // Re-enables the button that OnForfeitButtonPressed disables, once the active view
                // is rebuilt.
                _forfeitButton?.SetDisabled(false);
                _forfeitButton?.Show();

                DisplayQuestObjectives(objectives, QuestState.Active);

                break;

            case QuestState.Completed:
                _questAvailabilityContainer?.Hide();
                _forfeitButton?.Hide();

                // Uses the template's objectives instead of player progress, because the completed
                // formatter prints only MaxProgress.
                DisplayQuestObjectives(questTemplate.Objectives, QuestState.Completed);
                DisplayCompletedQuestRewards(questTemplate.CompletionRewards);

                break;
        }
    }

    private void OnPlayerQuestsChanged(HashSet<QuestIdentifier> availableQuests, Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests, HashSet<QuestIdentifier> completedQuests)
    {
        if (!_questIdentifier.HasValue) { return; }

        var template = QuestData.GetQuestTemplate(_questIdentifier.Value);
        if (template == null) { return; }

        // The checks run in the order available, then active, then completed. A quest found in
        // none of the sets leaves the panel unchanged. If the state is also unchanged,
        // DisplayQuestDetails returns at its guard.
        if (availableQuests.Contains(_questIdentifier.Value))
        {
            DisplayQuestDetails(template, QuestState.Available);
        }
        else if (activeQuests.ContainsKey(_questIdentifier.Value))
        {
            DisplayQuestDetails(template, QuestState.Active);
        }
        else if (completedQuests.Contains(_questIdentifier.Value))
        {
            DisplayQuestDetails(template, QuestState.Completed);
        }
    }

    private void OnPlayerActiveQuestsChanged(Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests)
    {
        // Redraws only the objectives and skips DisplayQuestDetails, whose guard would return
        // early because the quest and state are unchanged. It does nothing when the panel shows
        // another state or the quest has left the active set.
        if (!_questIdentifier.HasValue || _questState != QuestState.Active || !activeQuests.TryGetValue(_questIdentifier.Value, out var objectives)) { return; }

        DisplayQuestObjectives(objectives, QuestState.Active);
    }

    private void DisplayQuestObjectives(List<QuestObjective> objectives, QuestState questState)
    {
        if (_questObjectivesContainer != null)
        {
            QuestDisplayHandler.DisplayQuestObjectives(_questObjectivesContainer, objectives, questState, true);
        }

        // An empty list shows the placeholder label. The wrapper is shown either way.
        _noObjectivesLabel?.SetVisible(objectives.Count == 0);
        _questObjectivesWrapper?.Show();
    }

    private void DisplayCompletedQuestRewards(List<QuestReward> completionRewards)
    {
        // Old reward nodes are cleared first, so switching between completed quests does not stack
        // rewards. The objectives container is not cleared here.
        ClearRewards();

        if (_questRewardsContainer != null && completionRewards.Count > 0)
        {
            QuestDisplayHandler.DisplayQuestRewards(_questRewardsContainer, completionRewards);
        }

        _noRewardsLabel?.SetVisible(completionRewards.Count == 0);
        _questRewardsWrapper?.Show();
    }

    private void ClearRewards()
    {
        if (_questRewardsContainer == null) { return; }

        var childCount = _questRewardsContainer.GetChildCount();
        // QueueFree defers deletion, so the children stay in place during the loop. The index and
        // the count taken before it stay valid.
        for (var i = 0; i < childCount; i++)
        {
            _questRewardsContainer.GetChild(i).QueueFree();
        }
    }

    private void OnTrackButtonPressed()
    {
        if (_questIdentifier.HasValue)
        {
            Events.InvokeQuestTrackingToggled(_questIdentifier.Value);
        }
    }

    private void OnForfeitButtonPressed()
    {
        if (_questIdentifier.HasValue)
        {
            // Disabling the button first stops a second press from sending another request until
            // the active view is rebuilt.
            _forfeitButton?.SetDisabled(true);
            Nodes.RpcHandler?.SendPlayerQuestForfeitureRequest(_questIdentifier.Value);
        }
    }
}
