/*
 * Tracks a player's available, active and completed quests and raises events when they change.
 * Starting, forfeiting, completing or replacing quests edits the active and completed collections,
 * then rebuilds the available set from the global quest list. Objective-only updates skip that
 * rebuild and report which updated quests have all objectives done.
 */
using System.Collections.Generic;
using System.Linq;

public class PlayerQuestHandler
{
    private Player Player { get; init; }

    /// <summary>
    /// The reference is readonly, so the set is cleared and refilled in place and listeners holding
    /// it see the new contents.
    /// </summary>
    public readonly HashSet<QuestIdentifier> AvailableQuests;

    public Dictionary<QuestIdentifier, List<QuestObjective>> ActiveQuests;

    public HashSet<QuestIdentifier> CompletedQuests;

    public PlayerQuestHandler(Player player)
    {
        Player = player;

        AvailableQuests = new HashSet<QuestIdentifier>();
        ActiveQuests = new Dictionary<QuestIdentifier, List<QuestObjective>>();
        CompletedQuests = new HashSet<QuestIdentifier>();
    }

    public void InitiateQuest(QuestIdentifier questIdentifier, List<QuestObjective> objectives)
    {
        ActiveQuests[questIdentifier] = objectives;

        RefreshAvailableQuests();

        Events.InvokePlayerQuestsChanged(AvailableQuests, ActiveQuests, CompletedQuests);
    }

    public void ForfeitQuest(QuestIdentifier questIdentifier)
    {
        ActiveQuests.Remove(questIdentifier);

        RefreshAvailableQuests();

        Events.InvokePlayerQuestsChanged(AvailableQuests, ActiveQuests, CompletedQuests);
    }

    public void CompleteQuest(QuestIdentifier questIdentifier)
    {
        ActiveQuests.Remove(questIdentifier);

        CompletedQuests.Add(questIdentifier);

        RefreshAvailableQuests();

        Events.InvokePlayerQuestsChanged(AvailableQuests, ActiveQuests, CompletedQuests);
    }

    public void UpdateActiveQuestObjectives(
        Dictionary<QuestIdentifier, List<QuestObjective>> activeQuestsWithUpdatedObjectives)
    {
        var questIdentifiersWithCompletedObjectives = new List<QuestIdentifier>();

        foreach (var (questIdentifier, questObjectives) in activeQuestsWithUpdatedObjectives)
        {
            // All returns true for an empty list, so a quest with no objectives counts as
            // completed.
            var questObjectivesCompleted = questObjectives.All(objective => objective.Completed);

            ActiveQuests[questIdentifier] = questObjectives;

            if (questObjectivesCompleted) questIdentifiersWithCompletedObjectives.Add(questIdentifier);
        }

        Events.InvokePlayerActiveQuestsChanged(ActiveQuests);
        Events.InvokeQuestObjectivesCompleted(questIdentifiersWithCompletedObjectives);
    }

    public void UpdateQuests(Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests,
        HashSet<QuestIdentifier> completedQuests)
    {
        // Adopts the passed collections by reference rather than copying them.
        ActiveQuests = activeQuests;
        CompletedQuests = completedQuests;

        RefreshAvailableQuests();

        Events.InvokePlayerQuestsChanged(AvailableQuests, ActiveQuests, CompletedQuests);
    }

    /// <summary>
    /// Notify defaults to false because the callers here raise the change event themselves after
    /// their own edits.
    /// </summary>
    public void RefreshAvailableQuests(bool notify = false)
    {
        AvailableQuests.Clear();

        // Null entries in the quest list are skipped; each quest decides its own availability from
        // the player's level and the current active and completed quests.
        foreach (var quest in QuestData.Quests)
            if (quest?.IsAvailable(Player.StatHandler.Level, ActiveQuests, CompletedQuests) ?? false)
                AvailableQuests.Add(quest.Identifier);

        if (notify) Events.InvokePlayerQuestsChanged(AvailableQuests, ActiveQuests, CompletedQuests);
    }
}
