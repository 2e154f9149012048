/*
 * Lays out a choice of item rewards in a flowing row. It instantiates one item display per option
 * from a scene loaded once for the class, then fills each display. Consecutive options are
 * separated by an "or" label.
 */
using Godot;

public partial class QuestRewardItemChoiceDisplay : HFlowContainer
{
	#region Data
	private static readonly PackedScene _questRewardItemDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/quest_reward_display/quest_reward_item_display.tscn", null, ResourceLoader.CacheMode.Reuse);
	#endregion

	#region Actions (CallDeferred Targets)
	public void DisplayReward(QuestRewardItemChoice rewardItemChoice)
	{
		int rewardCount = rewardItemChoice.Items.Count;

		for (int i = 0; i < rewardCount; i++)
		{
			// Every option except the first gets a separator first, so three items give item, or,
			// item, or, item.
			if (i > 0)
			{
				Label orLabel = new Label
				{
					Text = "or"
				};
				AddChild(orLabel);
			}
			QuestRewardItem rewardItem = rewardItemChoice.Items[i];
			QuestRewardItemDisplay questRewardItemDisplay = _questRewardItemDisplayScene.Instantiate<QuestRewardItemDisplay>();
			AddChild(questRewardItemDisplay);

			questRewardItemDisplay.DisplayReward(rewardItem);
		}
	}
	#endregion
}
