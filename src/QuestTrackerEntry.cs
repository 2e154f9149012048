/*
 * Shows one tracked quest as a button above its objective list, redrawn whenever the global
 * active-quests event fires. SetQuestData stores the quest key and draws the first objectives.
 * Later event payloads are filtered by that key. A button press raises a selection event carrying
 * it.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class QuestTrackerEntry : VBoxContainer {
	private static readonly CompressedTexture2D _checkmarkTexture = ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/general/check_red.png");

	[Export] private Button _button;
	[Export] private VBoxContainer _objectivesContainer;

	private QuestIdentifier? _questIdentifier;

	public QuestTrackerEntry() {
		Events.PlayerActiveQuestsChanged += OnPlayerActiveQuestsChanged;
	}

	public override void _ExitTree() {
		Events.PlayerActiveQuestsChanged -= OnPlayerActiveQuestsChanged;
	}

	public void SetQuestData(QuestIdentifier questIdentifier, string questName, List<QuestObjective> objectives) {
		_questIdentifier = questIdentifier;
		_button?.SetText(questName);
		_button?.SetTooltipText(questName);
		DisplayQuestObjectives(objectives);
	}

	private void DisplayQuestObjectives(List<QuestObjective> objectives) {
		if (_objectivesContainer != null) {
			QuestDisplayHandler.DisplayQuestObjectives(_objectivesContainer, objectives, QuestState.Active, false);
		}

		// All returns true on an empty list, so a quest with no objectives still gets the
		// checkmark.
		bool questCompleted = objectives.All(o => o.Completed);
		_button?.SetButtonIcon(questCompleted ? _checkmarkTexture : null);
	}

	private void OnPlayerActiveQuestsChanged(Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests) {
		// Updates that arrive before SetQuestData, or that lack this quest, are ignored, leaving
		// the last drawn objectives.
		if (_questIdentifier == null || !activeQuests.TryGetValue((QuestIdentifier)_questIdentifier, out var objectives)) {
			return;
		}

		DisplayQuestObjectives(objectives);
	}

	private void OnButtonPressed() {
		if (_questIdentifier != null) {
			Events.InvokeQuestTrackerEntrySelected((QuestIdentifier)_questIdentifier);
		}
	}
}
