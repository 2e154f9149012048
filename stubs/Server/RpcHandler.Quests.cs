// Stand-in for the game server: the player's quests, from the game's QuestData. An NPC offers the
// quests its NpcTemplate can initiate when QuestTemplate.IsAvailable says so; the objectives count
// kills (ProgressKill, for the combat part to call), items held and spell levels (counted again
// whenever the player's inventories or spell levels are sent); an NPC that can complete the quest
// takes the collected items and hands out the rewards, the player choosing one item of each choice,
// once every objective is met.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using MemoryPack;

namespace Server;

public sealed partial class RpcHandler
{
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerQuestInitiationRequest(int quest, int npc)
    {
        var session = Caller;
        var template = QuestData.GetQuestTemplate((QuestIdentifier)quest);
        if (session == null || template == null || NpcData.GetNpcTemplate((NpcIdentifier)npc)?.InitiableQuests.Contains(template.Identifier) != true) return;

        var character = session.Character;
        if (!template.IsAvailable(character.Level, character.ActiveQuests, character.CompletedQuests)) return;

        var objectives = template.Objectives;
        character.CountObjectives(objectives);
        character.ActiveQuests[template.Identifier] = objectives;
        Send(session, "ReceivePlayerQuestInitiated", quest, Pack(objectives));
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerQuestCompletionRequest(int quest, int npc, byte[] serializedRewardSelections)
    {
        var session = Caller;
        var identifier = (QuestIdentifier)quest;
        var template = QuestData.GetQuestTemplate(identifier);
        if (session == null || template == null || NpcData.GetNpcTemplate((NpcIdentifier)npc)?.CompletableQuests.Contains(identifier) != true
            || !session.Character.ActiveQuests.TryGetValue(identifier, out var objectives)) return;

        var character = session.Character;
        character.CountObjectives(objectives);
        var selections = MemoryPackSerializer.Deserialize<List<int>>(serializedRewardSelections) ?? [];
        var rewardItems = ChosenRewardItems(template.CompletionRewards, selections);
        if (objectives.Any(objective => !objective.Completed) || rewardItems == null) return;

        var taken = objectives.OfType<CollectItemObjective>().Select(collect => (collect.ItemIdentifier, collect.MaxProgress)).ToList();
        if (character.Misfit(taken, rewardItems.Select(NewItem).Where(item => item is not CraftingRecipeItem)) is { } misfit)
        {
            Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)InventoryData.GetInventoryCategoryByItem(misfit));
            return;
        }

        character.ActiveQuests.Remove(identifier);
        character.CompletedQuests.Add(identifier);
        Send(session, "ReceivePlayerQuestCompleted", quest, Pack(selections));
        foreach (var (item, quantity) in taken) SendSlots(session, Character.CategoryOf(item), character.Remove(item, quantity));

        var currency = template.CompletionRewards.OfType<QuestRewardCurrency>().Sum(reward => reward.Currency);
        if (currency != 0)
        {
            character.Currency += currency;
            Send(session, "ReceivePlayerCurrencyChanged", currency);
        }

        GrantRewards(session, template.CompletionRewards.OfType<QuestRewardExperience>(), rewardItems);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerQuestForfeitureRequest(int quest)
    {
        var session = Caller;
        if (session == null || !session.Character.ActiveQuests.Remove((QuestIdentifier)quest)) return;

        Send(session, "ReceivePlayerQuestForfeited", quest);
    }

    /// <summary>A kill of the player counts for its quests and its party's quest (the combat part calls this).</summary>
    public void ProgressKill(Session session, EnemyIdentifier enemy)
    {
        var changed = session.Character.ActiveQuests.Where(quest => CountKill(quest.Value, enemy)).ToDictionary(quest => quest.Key, quest => quest.Value);
        if (changed.Count > 0) Send(session, "ReceivePlayerActiveQuestObjectivesChanged", Pack(changed));

        if (PartyOf(session) is { ActiveQuest: { } partyQuest } party && CountKill(partyQuest.Objectives, enemy)) SendPartyQuestObjectives(party);
    }

    private static bool CountKill(List<QuestObjective> objectives, EnemyIdentifier enemy)
    {
        var objective = objectives.OfType<KillEnemyObjective>().FirstOrDefault(kill => kill.EnemyIdentifier == enemy && !kill.Completed);
        objective?.SetProgress(objective.Progress + 1);
        return objective != null;
    }

    /// <summary>Counts the items held and spell levels again for the player's quests and its party's quest.</summary>
    private void CountQuestObjectives(Session session)
    {
        var character = session.Character;
        var changed = character.ActiveQuests.Where(quest => character.CountObjectives(quest.Value)).ToDictionary(quest => quest.Key, quest => quest.Value);
        if (changed.Count > 0) Send(session, "ReceivePlayerActiveQuestObjectivesChanged", Pack(changed));

        CountPartyQuest(PartyOf(session));
    }

    /// <summary>The reward items with the chosen item of each choice; null when the choices don't match the rewards.</summary>
    private static List<QuestRewardItem> ChosenRewardItems(List<QuestReward> rewards, List<int> selections)
    {
        var items = new List<QuestRewardItem>();
        var choice = 0;
        foreach (var reward in rewards)
        {
            if (reward is QuestRewardItem item) items.Add(item);
            if (reward is not QuestRewardItemChoice itemChoice) continue;
            if (choice >= selections.Count || selections[choice] < 0 || selections[choice] >= itemChoice.Items.Count) return null;

            items.Add(itemChoice.Items[selections[choice++]]);
        }

        return choice == selections.Count ? items : null;
    }

    private static Item NewItem(QuestRewardItem reward) => ItemData.GenerateItem(reward.ItemIdentifier, reward.Quantity, reward.IsIndestructible, reward.CosmeticColor);

    /// <summary>Grants experience and items (a recipe is learnt) and tells the player.</summary>
    private void GrantRewards(Session session, IEnumerable<QuestRewardExperience> experience, IEnumerable<QuestRewardItem> items)
    {
        foreach (var reward in experience) GrantExperience(session, reward.Experience);

        var character = session.Character;
        foreach (var item in items.Select(NewItem))
        {
            if (item is not CraftingRecipeItem)
                SendSlots(session, Character.CategoryOf(item.Identifier), character.AddItem(item) ?? []);
            else if (character.CraftingRecipes.TryAdd(item.Identifier, 1))
                Send(session, "ReceivePlayerCraftingRecipeAdded", (int)item.Identifier);
        }
    }
}
