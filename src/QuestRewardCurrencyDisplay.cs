/*
 * Writes a currency reward amount as plain digits into an exported label, skipping it when the
 * label is unassigned.
 */
using Godot;

public partial class QuestRewardCurrencyDisplay : HBoxContainer
{
	#region Exports
	[Export]
	private Label _rewardLabel;
	#endregion

	#region Actions (CallDeferred Targets)
	public void DisplayReward(int currency)
	{
		_rewardLabel?.SetText(currency.ToString());
	}
	#endregion
}
