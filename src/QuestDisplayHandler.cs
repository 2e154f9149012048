/*
 * Fills Godot container controls with display nodes for a quest's objectives and rewards.
 * Objective nodes are reused: surplus children are hidden and missing ones are instantiated from a
 * preloaded scene before each is filled. Reward nodes are rebuilt on every call: old children are
 * queued for freeing, and one new node is made per reward, with the scene chosen by the reward's
 * runtime type.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public static class QuestDisplayHandler
{
    /// <summary>
    /// Each scene is loaded once, when the class is first used, and is then instantiated as many
    /// times as needed.
    /// </summary>
    private static readonly PackedScene _questObjectiveDisplayScene = GD.Load<PackedScene>(
        "res://user_interface/book_panel/quests_page/quest_preview/quest_objective_display/quest_objective_display.tscn"
    );
    private static readonly PackedScene _questRewardCurrencyDisplayScene = GD.Load<PackedScene>(
        "res://user_interface/quest_reward_display/quest_reward_currency_display.tscn"
    );
    private static readonly PackedScene _questRewardExperienceDisplayScene = GD.Load<PackedScene>(
        "res://user_interface/quest_reward_display/quest_reward_experience_display.tscn"
    );
    private static readonly PackedScene _questRewardItemDisplayScene = GD.Load<PackedScene>(
        "res://user_interface/quest_reward_display/quest_reward_item_display.tscn"
    );
    private static readonly PackedScene _questRewardItemChoiceDisplayScene = GD.Load<PackedScene>(
        "res://user_interface/quest_reward_display/quest_reward_item_choice_display.tscn"
    );

    // Quest Objectives
    public static void DisplayQuestObjectives(Control container, List<QuestObjective> objectives, QuestState questState, bool includeCompletionCheckmark)
    {
        // The child count is read before any node is added, so it reflects only the displays left
        // over from earlier calls.
        int objectiveDisplayCount = container.GetChildCount();
        // With no objectives, every existing child is hidden, which assumes that every child of
        // the container is a QuestObjectiveDisplay.
        if (objectives.Count == 0)
        {
            // There are no objectives for this quest, hide any shown objectives
            for (int i = 0; i < objectiveDisplayCount; i++)
            {
                container?.GetChild<QuestObjectiveDisplay>(i).Hide();
            }
        }
        else
        {
            // Looping to the larger count covers both cases: with 2 objectives and 4 children,
            // children 2 and 3 are hidden; with 3 objectives and 1 child, two new nodes are
            // created.
            int maxCount = Math.Max(objectives.Count, objectiveDisplayCount);
            for (int i = 0; i < maxCount; i++)
            {
                QuestObjectiveDisplay objectiveDisplay = container?.GetChildOrNull<QuestObjectiveDisplay>(i);
                if (i >= objectives.Count)
                {
                    objectiveDisplay?.Hide();
                    continue;
                }

                // A null display means index i is past the existing children, and since the loop
                // runs in order, the appended node lands at index i.
                if (objectiveDisplay == null)
                {
                    objectiveDisplay = _questObjectiveDisplayScene.Instantiate<QuestObjectiveDisplay>();
                    container?.AddChild(objectiveDisplay);
                }
                else
                {
                    // An earlier call may have hidden this reused node, so it is shown again.
                    objectiveDisplay.Show();
                }
                objectiveDisplay.DisplayQuestObjective(objectives[i], questState, includeCompletionCheckmark);
            }
        }
    }

    // Quest Rewards
    public static void DisplayQuestRewards(Control container, List<QuestReward> rewards)
    {
        // Remove any existing rewards
        int rewardCount = container.GetChildCount();
        for (int i = 0; i < rewardCount; i++)
        {
            // QueueFree defers deletion, so the old children stay in the container for now and the
            // new reward nodes are appended after them.
            container.GetChild(i).QueueFree();
        }

        // A reward whose type matches no case below gets no display node.
        foreach (QuestReward questReward in rewards)
        {
            switch (questReward)
            {
                case QuestRewardCurrency currencyReward:
                    QuestRewardCurrencyDisplay questRewardCurrencyDisplay = _questRewardCurrencyDisplayScene.Instantiate<QuestRewardCurrencyDisplay>();
                    container.AddChild(questRewardCurrencyDisplay);
                    // The currency display receives only the Currency value, while the other
                    // displays receive the whole reward object.
                    questRewardCurrencyDisplay.DisplayReward(currencyReward.Currency);
                    break;
                case QuestRewardExperience experienceReward:
                    QuestRewardExperienceDisplay questRewardExperienceDisplay = _questRewardExperienceDisplayScene.Instantiate<QuestRewardExperienceDisplay>();
                    container.AddChild(questRewardExperienceDisplay);
                    questRewardExperienceDisplay.DisplayReward(experienceReward);
                    break;
                case QuestRewardItem itemReward:
                    QuestRewardItemDisplay questRewardItemDisplay = _questRewardItemDisplayScene.Instantiate<QuestRewardItemDisplay>();
                    container.AddChild(questRewardItemDisplay);
                    questRewardItemDisplay.DisplayReward(itemReward);
                    break;
                case QuestRewardItemChoice itemChoiceReward:
                    QuestRewardItemChoiceDisplay questRewardItemChoiceDisplay = _questRewardItemChoiceDisplayScene.Instantiate<QuestRewardItemChoiceDisplay>();
                    container.AddChild(questRewardItemChoiceDisplay);
                    questRewardItemChoiceDisplay.DisplayReward(itemChoiceReward);
                    break;
            }
        }
    }
}
