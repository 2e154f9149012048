/*
 * Fills the popup with a quest's completion rewards and lets the accept stamp dismiss them.
 * DisplayQuestRewards looks up the quest template, frees the displays from the previous message,
 * and adds one display scene per reward in template order. It returns false without changing
 * anything when there is nothing to show, so PopupMessage can skip the message. The three display
 * scenes are loaded once into static fields shared by all instances. Completing the stamp calls
 * PopupMessage.DismissQuestRewards, which shows the next queued message or closes the popup.
 */
using Godot;
using System;
using System.Collections.Generic;

public partial class QuestRewardsSection : VBoxContainer
{
    /// <summary>
    /// Loaded the first time the class is used; CacheMode.Reuse returns the cached resource if it
    /// is already loaded.
    /// </summary>
    private static readonly PackedScene _questRewardCurrencyDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/quest_reward_display/quest_reward_currency_display.tscn", null, ResourceLoader.CacheMode.Reuse);
    private static readonly PackedScene _questRewardExperienceDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/quest_reward_display/quest_reward_experience_display.tscn", null, ResourceLoader.CacheMode.Reuse);
    private static readonly PackedScene _questRewardItemDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/quest_reward_display/quest_reward_item_display.tscn", null, ResourceLoader.CacheMode.Reuse);

    [Export] private Stamp _acceptStamp;
    [Export] private PopupMessage _popupMessage;
    [Export] private HBoxContainer _rewardsContainer;

    public override void _Ready()
    {
        // With no stamp assigned, the handler is not subscribed, and nothing in this class
        // dismisses the rewards.
        if (_acceptStamp is null)
            return;

        _acceptStamp.StampCompleted += OnAcceptStampStampCompleted;
    }

    public bool DisplayQuestRewards(QuestIdentifier questIdentifier, List<int> rewardSelections)
    {
        QuestTemplate questTemplate = QuestData.GetQuestTemplate(questIdentifier);
        // The early returns leave the previous displays and stamp state as they were and do not
        // show the section.
        if (questTemplate is null)
            return false;
        if (questTemplate.CompletionRewards.Count == 0)
            return false;
        // Clears the stamp left over from the previous reward message so the player must stamp
        // again.
        _acceptStamp?.Reset();
        // A missing container gives a count of 0, so the loop below is skipped.
        int childCount = (_rewardsContainer?.GetChildCount()).GetValueOrDefault();
        // QueueFree removes nodes only at the end of the frame, so the indices stay valid while
        // this loop runs.
        for (int childIndex = 0; childIndex < childCount; childIndex++)
        {
            (_rewardsContainer?.GetChild(childIndex)).QueueFree();
        }
        // Position in rewardSelections. It advances once per item-choice reward.
        // With rewards [currency, choice of 3, choice of 2] and selections [2, 0], the popup shows
        // the currency, the third item of the first choice and the first item of the second.
        int currentItemChoiceIndex = 0;
        foreach (QuestReward reward in questTemplate.CompletionRewards)
        {
            switch (reward)
            {
                case QuestRewardCurrency questRewardCurrency:
                    QuestRewardCurrencyDisplay currencyDisplay = _questRewardCurrencyDisplayScene.Instantiate<QuestRewardCurrencyDisplay>();
                    _rewardsContainer?.AddChild(currencyDisplay);
                    // Currency displays receive the reward's Currency value, while the other
                    // displays receive the reward object itself.
                    currencyDisplay.DisplayReward(questRewardCurrency.Currency);
                    break;
                case QuestRewardExperience questRewardExperience:
                    QuestRewardExperienceDisplay experienceDisplay = _questRewardExperienceDisplayScene.Instantiate<QuestRewardExperienceDisplay>();
                    _rewardsContainer?.AddChild(experienceDisplay);
                    experienceDisplay.DisplayReward(questRewardExperience);
                    break;
                case QuestRewardItem questRewardItem:
                    QuestRewardItemDisplay itemDisplay = _questRewardItemDisplayScene.Instantiate<QuestRewardItemDisplay>();
                    _rewardsContainer?.AddChild(itemDisplay);
                    itemDisplay.DisplayReward(questRewardItem);
                    break;
                case QuestRewardItemChoice questRewardItemChoice:
                    // A missing or out-of-range selection skips this reward; the position still
                    // advances, so the next choice reward reads its own selection.
                    if (currentItemChoiceIndex >= rewardSelections.Count || rewardSelections[currentItemChoiceIndex] >= questRewardItemChoice.Items.Count)
                    {
                        currentItemChoiceIndex++;
                        continue;
                    }
                    QuestRewardItemDisplay chosenItemDisplay = _questRewardItemDisplayScene.Instantiate<QuestRewardItemDisplay>();
                    _rewardsContainer?.AddChild(chosenItemDisplay);
                    chosenItemDisplay.DisplayReward(questRewardItemChoice.Items[rewardSelections[currentItemChoiceIndex]]);
                    currentItemChoiceIndex++;
                    break;
            }
        }
        // Only the section is made visible here; PopupMessage plays the open animation once this
        // returns true.
        Show();
        return true;
    }

    private void OnAcceptStampStampCompleted()
    {
        // The section itself is hidden later, when PopupMessage moves to another message or
        // closes.
        _popupMessage?.DismissQuestRewards();
    }
}
