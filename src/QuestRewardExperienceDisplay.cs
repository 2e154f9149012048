/*
 * Sets its own text to the experience amount followed by the word, e.g. 50 becomes "50
 * experience".
 */
using Godot;

public partial class QuestRewardExperienceDisplay : Label
{
	#region Actions (CallDeferred Targets)
	public void DisplayReward(QuestRewardExperience questRewardExperience) => SetText($"{questRewardExperience.Experience} experience");
	#endregion
}
