/*
 * A quest reward that holds the given list of item rewards, not a copy.
 */
using System.Collections.Generic;

public record QuestRewardItemChoice(List<QuestRewardItem> Items) : QuestReward {
    public readonly List<QuestRewardItem> Items = Items;
}
