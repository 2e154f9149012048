/*
 * Steps the player through reward groups one at a time: each group's items appear as clickable
 * displays, a left-press records that item's position and advances, and after the last group all
 * recorded positions go to the popup message.
 */
using Godot;
using System.Collections.Generic;

public partial class RewardSelectionSection : VBoxContainer
{
	[Export] private PopupMessage _popupMessage;
	[Export] private HBoxContainer _rewardItemOptionContainer;

	private List<QuestRewardItemChoice> _rewardItemChoices = [];

	private int _rewardItemIndex;
	/// <summary>
	/// Holds one entry per finished group, giving the chosen item's position in that group; picking
	/// the second item of group 0 and then the first of group 1 gives [1, 0].
	/// </summary>
	private List<int> _rewardItemSelections = [];

	private static readonly PackedScene _questRewardItemDisplayScene = ResourceLoader
		.Load<PackedScene>("res://user_interface/quest_reward_display/quest_reward_item_display.tscn");

	public void DisplayItemRewardSelection(List<QuestRewardItemChoice> rewardItemChoices)
	{
		_rewardItemChoices = rewardItemChoices;
		_rewardItemIndex = 0;
		_rewardItemSelections.Clear();
		// An empty choice list submits an empty selection at once.
		DisplayOrSubmitItemOptions();
		Show();
	}

	private void DisplayOrSubmitItemOptions()
	{
		// Send select reward requests if done or any child nodes are null
		if (_rewardItemIndex >= _rewardItemChoices.Count || _rewardItemOptionContainer == null)
		{
			_popupMessage?.SendQuestRewardSelections(_rewardItemSelections);
			return;
		}

		// Delete all old options
		var oldItemOptions = _rewardItemOptionContainer.GetChildCount();
		// QueueFree defers deletion, so the children stay in place and GetChild(i) remains valid
		// throughout this loop.
		for (var i = 0; i < oldItemOptions; i++) _rewardItemOptionContainer.GetChild(i).QueueFree();

		// Add new options
		var rewardItemChoice = _rewardItemChoices[_rewardItemIndex];
		for (var i = 0; i < rewardItemChoice.Items.Count; i++)
		{
			var item = rewardItemChoice.Items[i];
			var itemUI = _questRewardItemDisplayScene.Instantiate<QuestRewardItemDisplay>();
			itemUI.DisplayReward(item);
			// The for variable is shared by every iteration, so each handler needs its own copy.
			var currentIndex = i;
			itemUI.GuiInput += (inputEvent) => { OnRewardItemOptionGuiInput(inputEvent, currentIndex); };
			_rewardItemOptionContainer?.AddChild(itemUI);
		}
	}

	private void OnRewardItemOptionGuiInput(InputEvent inputEvent, int index)
	{
		// Only left-button presses count.
		if (inputEvent is not InputEventMouseButton { ButtonIndex: MouseButton.Left, Pressed: true }) return;

		// Selection is made
		_rewardItemSelections.Add(index);
		_rewardItemIndex++;

		// display next selection or end section
		DisplayOrSubmitItemOptions();
	}
}
