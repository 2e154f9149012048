/*
 * Keeps the book panel's quests page in step with the player's quest lists. Each quest-change
 * event rebuilds the active and available columns from scratch. Completed entries are only ever
 * added, and one is skipped when a child with that quest's name already exists. Pressing an entry,
 * or selecting a quest in the tracker, records its identifier and shows it in the preview, and the
 * next rebuild marks that entry pressed again. Subscriptions made in _Ready are removed in
 * _ExitTree.
 */
using Godot;

public partial class QuestsPage : HBoxContainer
{
	/// <summary>
	/// Static, so the scene is loaded once and shared by every instance of this page; Reuse takes
	/// the cached resource if it is already loaded.
	/// </summary>
	private static readonly PackedScene _questSelectorScene =
		ResourceLoader.Load<PackedScene>(
			"res://user_interface/book_panel/quests_page/quest_selector/quest_selector.tscn",
			cacheMode: ResourceLoader.CacheMode.Reuse);

	[Export] private VBoxContainer _activeQuests = null!;
	[Export] private VBoxContainer _availableQuests = null!;
	[Export] private VBoxContainer _completedQuests = null!;
	[Export] private QuestPreview _questPreview = null!;
	[Export] public BookPanel BookPanel = null!;

	/// <summary>
	/// Null until a quest is first shown; after that it lets each rebuild restore the same
	/// selection.
	/// </summary>
	private QuestIdentifier? _selectedQuestIdentifier;

	public override void _Ready()
	{
		Events.PlayerQuestsChanged += OnPlayerQuestsChanged;
		Events.QuestTrackerEntrySelected += OnQuestTrackerEntrySelected;
		if (BookPanel != null) BookPanel.ActiveTabSet += OnActiveTabSet;
	}

	public override void _ExitTree()
	{
		if (BookPanel != null) BookPanel.ActiveTabSet -= OnActiveTabSet;
		Events.PlayerQuestsChanged -= OnPlayerQuestsChanged;
		Events.QuestTrackerEntrySelected -= OnQuestTrackerEntrySelected;
	}

	private void OnPlayerQuestsChanged(
		System.Collections.Generic.HashSet<QuestIdentifier> availableQuests,
		System.Collections.Generic.Dictionary<QuestIdentifier, System.Collections.Generic.List<QuestObjective>> activeQuests,
		System.Collections.Generic.HashSet<QuestIdentifier> completedQuests
	)
	{
		// Old selectors are only queued for deletion, so they remain children until the end of the
		// frame; the completed column is not cleared.
		ClearAvailableAndActiveQuests();

		// The objective lists in the dictionary values are not used here.
		foreach (var (questIdentifier, _) in activeQuests)
		{
			var activeQuestTemplate = QuestData.GetQuestTemplate(questIdentifier);
			if (activeQuestTemplate == null) continue;

			var activeQuestSelector = _questSelectorScene.Instantiate<QuestSelector>();
			activeQuestSelector.Configure(activeQuestTemplate.DisplayName, activeQuestTemplate.Region);
			if (activeQuestSelector.Button != null)
				activeQuestSelector.Button.Pressed += () => OnQuestTitlePressed(activeQuestTemplate, QuestState.Active);
			_activeQuests?.AddChild(activeQuestSelector);

			// With nothing selected yet, the first quest reaching this check matches, and
			// OnQuestTitlePressed then sets the identifier so later quests fail it. Example:
			// active A and B with no selection shows A and presses only A's button.
			if (_selectedQuestIdentifier != null && questIdentifier != _selectedQuestIdentifier.Value)
				continue;

			OnQuestTitlePressed(activeQuestTemplate, QuestState.Active);
			// Marks the button pressed without raising Pressed, so the preview is not filled
			// twice.
			activeQuestSelector.Button?.SetPressedNoSignal(true);
		}

		foreach (var availableQuestIdentifier in availableQuests)
		{
			var availableQuestTemplate = QuestData.GetQuestTemplate(availableQuestIdentifier);
			if (availableQuestTemplate == null) continue;

			var availableQuestSelector = _questSelectorScene.Instantiate<QuestSelector>();
			availableQuestSelector.Configure(availableQuestTemplate.DisplayName, availableQuestTemplate.Region);
			if (availableQuestSelector.Button != null)
				availableQuestSelector.Button.Pressed += () => OnQuestTitlePressed(availableQuestTemplate, QuestState.Available);
			_availableQuests?.AddChild(availableQuestSelector);

			if (_selectedQuestIdentifier != null && availableQuestIdentifier != _selectedQuestIdentifier.Value)
				continue;

			OnQuestTitlePressed(availableQuestTemplate, QuestState.Available);
			availableQuestSelector.Button?.SetPressedNoSignal(true);
		}

		foreach (var completedQuestIdentifier in completedQuests)
		{
			// Looked up by node name because completed selectors survive rebuilds; an existing one
			// also skips the selection restore below.
			var completedQuestSelector = _completedQuests?.GetNodeOrNull<QuestSelector>(completedQuestIdentifier.ToString());
			if (completedQuestSelector != null) continue;

			var completedQuestTemplate = QuestData.GetQuestTemplate(completedQuestIdentifier);
			if (completedQuestTemplate == null) continue;

			var questSelector = _questSelectorScene.Instantiate<QuestSelector>();
			// This name is what the lookup above searches for on later rebuilds.
			questSelector.Name = completedQuestIdentifier.ToString();
			questSelector.Configure(completedQuestTemplate.DisplayName, completedQuestTemplate.Region);
			if (questSelector.Button != null)
				questSelector.Button.Pressed += () => OnQuestTitlePressed(completedQuestTemplate, QuestState.Completed);
			_completedQuests?.AddChild(questSelector, forceReadableName: true);

			if (_selectedQuestIdentifier != null && completedQuestIdentifier != _selectedQuestIdentifier.Value)
				continue;

			OnQuestTitlePressed(completedQuestTemplate, QuestState.Completed);
			questSelector.Button?.SetPressedNoSignal(true);
		}
	}

	private void OnQuestTrackerEntrySelected(QuestIdentifier questIdentifier)
	{
		var questTemplate = QuestData.GetQuestTemplate(questIdentifier);
		if (questTemplate == null) return;
		// Tracker entries are always shown as active; no selector button is toggled here.
		OnQuestTitlePressed(questTemplate, QuestState.Active);
	}

	private void OnQuestTitlePressed(QuestTemplate questTemplate, QuestState questState)
	{
		// Stored before display so the next rebuild presses this entry again.
		_selectedQuestIdentifier = questTemplate.Identifier;
		_questPreview?.DisplayQuestDetails(questTemplate, questState);
	}

	private void ClearAvailableAndActiveQuests()
	{
		// The count is read once; QueueFree defers removal, so child indices stay valid through
		// the loop.
		var numberOfAvailableQuests = _availableQuests?.GetChildCount() ?? 0;
		for (var i = 0; i < numberOfAvailableQuests; i++)
			_availableQuests?.GetChild<QuestSelector>(i).QueueFree();

		var numberOfActiveQuests = _activeQuests?.GetChildCount() ?? 0;
		for (var i = 0; i < numberOfActiveQuests; i++)
			_activeQuests?.GetChild<QuestSelector>(i).QueueFree();
	}

	private void OnActiveTabSet(BookPanel.Tab tab) => SetVisible(tab == BookPanel.Tab.Quests);

	/// <summary>
	/// Toggling a header on hides its column, and toggling it off shows it again.
	/// </summary>
	private void OnActiveButtonToggled(bool toggledOn) => _activeQuests?.SetVisible(!toggledOn);
	private void OnAvailableButtonToggled(bool toggledOn) => _availableQuests?.SetVisible(!toggledOn);
	private void OnCompletedButtonToggled(bool toggledOn) => _completedQuests?.SetVisible(!toggledOn);
}
