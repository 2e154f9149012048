using Godot;

/// <summary>
/// A <see cref="MarginContainer"/> that handles the display of a <see cref="PartyQuest"/> to the user.
/// </summary>
public partial class PartyQuestPanel : MarginContainer
{
    [Export]
    private PanelContainer _objectivesWrapper;
    [Export]
    private VBoxContainer _objectivesContainer;
    [Export]
    private PanelContainer _rewardsWrapper;
    [Export]
    private VBoxContainer _rewardsContainer;
    [Export]
    private AudibleButton _trackButton;

    public PartyQuestPanel()
    {
        // Subscribing in the constructor as well as _EnterTree means the panel hears quest events
        // even before it enters the tree, so it can already be filled when first shown.
        Subscribe();
    }

    /// <inheritdoc cref="Node._EnterTree"/>
    public override void _EnterTree()
    {
        // Removed first, so entering after the constructor does not subscribe the handlers twice.
        Unsubscribe();
        Subscribe();
    }

    /// <inheritdoc cref="Node._ExitTree"/>
    public override void _ExitTree() => Unsubscribe();

    private void Subscribe()
    {
        Events.PartyQuestCompleted += OnPartyQuestCompleted;
        Events.PartyQuestInitiated += OnPartyQuestInitiated;
        Events.PartyQuestObjectivesChanged += OnPartyQuestObjectivesChanged;
        Events.PartyQuestRemoved += OnPartyQuestRemoved;
    }

    private void Unsubscribe()
    {
        // Each handler removed here must match one added in Subscribe, or the static events keep
        // calling into a freed node.
        Events.PartyQuestCompleted -= OnPartyQuestCompleted;
        Events.PartyQuestInitiated -= OnPartyQuestInitiated;
        Events.PartyQuestObjectivesChanged -= OnPartyQuestObjectivesChanged;
        Events.PartyQuestRemoved -= OnPartyQuestRemoved;
    }


    /// <summary>
    /// Clears all data from this panel.
    /// </summary>
    private void Clear()
    {
        // Hiding only the wrappers leaves the old rows in place; they are replaced the next time a
        // quest is initiated.
        _objectivesWrapper?.Hide();
        _rewardsWrapper?.Hide();
        _trackButton?.Hide();
    }


    /// <summary>
    /// Update the data in this panel based on a new <see cref="PartyQuest"></see>
    /// </summary>
    private void OnPartyQuestInitiated(uint uniqueIdentifier, PartyQuest partyQuest)
    {
        if (_objectivesContainer is not null)
        {
            // An exported container may be unassigned, so each part is drawn and shown only when
            // its container exists.
            QuestDisplayHandler.DisplayQuestObjectives(_objectivesContainer, partyQuest.Objectives, QuestState.Active, true);
            _objectivesWrapper?.Show();
        }

        if (_rewardsContainer is not null)
        {
            QuestDisplayHandler.DisplayQuestRewards(_rewardsContainer, partyQuest.Rewards);
            _rewardsWrapper?.Show();
        }

        // The button is shown even when neither container is set, so tracking stays available with
        // nothing listed.
        _trackButton?.Show();
    }


    /// <summary>
    /// Updates the progress of objectives for this <see cref="PartyQuest"/>.
    /// </summary>
    private void OnPartyQuestObjectivesChanged(System.Collections.Generic.List<QuestObjective> objectives)
    {
        // Only objectives are redrawn here; rewards keep what was drawn when the quest was
        // initiated.
        if (_objectivesContainer is not null)
            QuestDisplayHandler.DisplayQuestObjectives(_objectivesContainer, objectives, QuestState.Active, true);
    }

    /// <summary>
    /// Called when this <see cref="PartyQuest"/> is removed from the system; clears displayed data.
    /// </summary>
    private void OnPartyQuestRemoved()
    {
        Clear();
    }

    /// <summary>
    /// Called when this <see cref="PartyQuest"/> is completed; clears displayed data.
    /// </summary>
    private void OnPartyQuestCompleted()
    {
        Clear();
    }

    /// <summary>
    /// Called when the user presses the tracking button to toggle <see cref="PartyQuest"/> tracking.
    /// </summary>
    private void OnTrackButtonPressed()
    {
        Events.InvokePartyQuestTrackingToggled();
    }
}
