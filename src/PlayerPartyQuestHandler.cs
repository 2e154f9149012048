/*
 * Tracks the party's current quest. Starting it or replacing its objectives raises an event and
 * then, if the quest reports itself completable, a further objectives-completed event; completing
 * the quest or leaving the party clears it with separate events.
 */
using System.Collections.Generic;

public class PlayerPartyQuestHandler
{
    private PartyQuest? _partyQuest = null;

    public void InitiatePartyQuest(uint uniqueIdentifier, PartyQuest partyQuest)
    {
        _partyQuest = partyQuest;

        Events.InvokePartyQuestInitiated(uniqueIdentifier, _partyQuest);

        NotifyIfObjectivesCompleted();
    }

    public void UpdatePartyQuestObjectives(List<QuestObjective> objectives)
    {
        // Objective updates that arrive with no quest held are dropped without any event.
        if (_partyQuest == null) return;

        _partyQuest.Objectives = objectives;

        Events.InvokePartyQuestObjectivesChanged(_partyQuest.Objectives);

        NotifyIfObjectivesCompleted();
    }

    public void ProcessPartyQuestCompleted()
    {
        _partyQuest = null;

        Events.InvokePartyQuestCompleted();
    }

    public void ProcessPartyWithdrawn()
    {
        _partyQuest = null;

        Events.InvokePartyQuestRemoved();
    }

    private void NotifyIfObjectivesCompleted()
    {
        if (_partyQuest is { IsCompletable: true }) Events.InvokePartyQuestObjectivesCompleted();
    }
}
