// Stand-in for the game server: parties and their quests. A player creates a party, invites others
// from their profiles, who accept or decline; a member leaves by request or by leaving the world.
// A quest board offers a party as many party quests as it has option slots, made from the game's
// quests of the map's region (their kill and collect objectives, and the rewards that a PartyQuest
// can carry: items and experience). Kills count for the party, collected items count what the
// members hold together; completing hands the items in and rewards every member.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class RpcHandler
{
    /// <summary>How many party quest options a quest board shows (QuestBoard's option slots).</summary>
    private const int PartyQuestSlots = 1;

    private readonly List<Party> _parties = new();
    private uint _lastPartyQuestId;

    private Party PartyOf(Session session) => _parties.FirstOrDefault(party => party.Members.Contains(session));

    /// <summary>The players of the caller's party (the caller alone outside a party).</summary>
    private IEnumerable<Session> PartyMembers(Session session) => PartyOf(session)?.Members ?? [session];

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerPartyCreationInitiated()
    {
        var session = Caller;
        if (session == null || PartyOf(session) != null) return;

        var party = new Party();
        party.Members.Add(session);
        _parties.Add(party);
        Send(session, "ReceivePlayerPartyCreated", Pack(party.State));
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerPartyInviteInitiated(long playerId)
    {
        var session = Caller;
        var invitee = _world.FindSession(playerId);
        if (session == null) return;

        var party = PartyOf(session);
        var response = party == null || invitee == null || invitee == session || party.Members.Count >= Party.Capacity ? PartyInviteResponse.InvalidInvite
            : PartyOf(invitee) != null ? PartyInviteResponse.AlreadyInParty
            : party.Invited.ContainsKey(playerId) ? PartyInviteResponse.AlreadyExists
            : PartyInviteResponse.Received;
        if (response == PartyInviteResponse.Received)
        {
            party.Invited[playerId] = session;
            Send(invitee, "ReceivePlayerPartyInvite", party.Id, session.Character.Name);
        }

        Send(session, "ReceivePlayerPartyInviteResponse", invitee?.Character.Name ?? string.Empty, (int)response);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerPartyInviteResponseInitiated(string partyId, bool accepted)
    {
        var session = Caller;
        if (session == null) return;

        var party = _parties.FirstOrDefault(p => p.Id == partyId);
        if (party == null || !party.Invited.Remove(session.PlayerId, out var inviter) || accepted && (PartyOf(session) != null || party.Members.Count >= Party.Capacity))
        {
            Send(session, "ReceivePlayerPartyInviteResponse", string.Empty, (int)PartyInviteResponse.NoLongerValid);
            return;
        }

        if (!accepted)
        {
            if (party.Members.Contains(inviter)) Send(inviter, "ReceivePlayerPartyInviteResponse", session.Character.Name, (int)PartyInviteResponse.Declined);
            return;
        }

        foreach (var member in party.Members)
            Send(member, "ReceivePlayerPartyMemberChanged", (int)PartyChangeType.PlayerJoined, session.PlayerId, session.Character.Name);
        party.Members.Add(session);
        Send(session, "ReceivePlayerPartyCreated", Pack(party.State));
        if (party.ActiveQuest == null) return;

        Send(session, "ReceivePartyQuestInitiated", party.ActiveQuestId.Value, Pack(party.ActiveQuest));
        CountPartyQuest(party);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerPartyWithdrawalInitiated()
    {
        var session = Caller;
        if (session == null || PartyOf(session) == null) return;

        LeaveParty(session);
        Send(session, "ReceivePlayerPartyWithdrawn");
    }

    /// <summary>The player leaves its party (if any): the others are told; a party left empty ends.</summary>
    private void LeaveParty(Session session)
    {
        var party = PartyOf(session);
        if (party == null) return;

        party.Members.Remove(session);
        foreach (var member in party.Members)
            Send(member, "ReceivePlayerPartyMemberChanged", (int)PartyChangeType.PlayerLeft, session.PlayerId, session.Character.Name);

        if (party.Members.Count == 0) _parties.Remove(party);
        else CountPartyQuest(party);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePartyQuestsRequested(int npc)
    {
        var session = Caller;
        if (session == null) return;

        var party = PartyOf(session);
        var board = (NpcIdentifier)npc;
        if (party == null || NpcData.GetNpcTemplate(board)?.NpcType != NpcType.QuestBoard)
        {
            Send(session, "ReceivePartyQuestDisplayFailed");
            return;
        }

        if (!party.Options.TryGetValue(board, out var options))
            party.Options[board] = options = NewPartyQuestOptions(session.Character.Map, party.Completed);
        Send(session, "ReceivePartyQuestOptions", npc, Pack(options));
    }

    /// <summary>The next party quests of the region's list (the game's quests with kill or collect objectives).</summary>
    private Dictionary<uint, PartyQuest> NewPartyQuestOptions(MapIdentifier map, int completed)
    {
        var region = MapData.GetRegionIdentifierByMapIdentifier(map);
        var templates = QuestData.Quests.Where(quest => quest?.Region == region && quest.Objectives.Count > 0 && !quest.Objectives.OfType<SpellObjective>().Any()).ToList();
        return Enumerable.Range(0, templates.Count == 0 ? 0 : PartyQuestSlots).Select(slot => templates[(completed + slot) % templates.Count])
            .ToDictionary(_ => ++_lastPartyQuestId, quest => new PartyQuest
            {
                Objectives = quest.Objectives,
                Rewards = quest.CompletionRewards.Where(reward => reward is QuestRewardItem or QuestRewardExperience).ToList(),
            });
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePartyQuestInitiationRequest(uint uniqueIdentifier)
    {
        var session = Caller;
        var party = session == null ? null : PartyOf(session);
        var quest = party?.Options.Values.Select(options => options.GetValueOrDefault(uniqueIdentifier)).FirstOrDefault(option => option != null);
        if (quest == null || party.ActiveQuest != null) return;

        party.ActiveQuestId = uniqueIdentifier;
        party.ActiveQuest = quest;
        foreach (var member in party.Members) Send(member, "ReceivePartyQuestInitiated", uniqueIdentifier, Pack(quest));
        CountPartyQuest(party);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePartyQuestCompletionRequest()
    {
        var session = Caller;
        var party = session == null ? null : PartyOf(session);
        if (party?.ActiveQuest == null) return;

        CountPartyQuest(party);
        var quest = party.ActiveQuest;
        if (!quest.IsCompletable) return;

        // The collected items are handed in from the members in turn, as many as each holds.
        var taken = new List<(Session Member, ItemIdentifier Item, int Quantity)>();
        foreach (var collect in quest.Objectives.OfType<CollectItemObjective>())
        {
            var remaining = collect.MaxProgress;
            foreach (var member in party.Members)
            {
                var quantity = Math.Min(remaining, member.Character.Held(collect.ItemIdentifier));
                if (quantity > 0) taken.Add((member, collect.ItemIdentifier, quantity));
                remaining -= quantity;
            }
        }

        var rewardItems = quest.Rewards.OfType<QuestRewardItem>().ToList();
        if (party.Members.Any(member => member.Character.Misfit(taken.Where(t => t.Member == member).Select(t => (t.Item, t.Quantity)),
                rewardItems.Select(NewItem).Where(item => item is not CraftingRecipeItem)) != null))
        {
            Send(session, "ReceivePartyQuestCompletionFailed");
            return;
        }

        party.ActiveQuest = null;
        party.ActiveQuestId = null;
        party.Completed++;
        party.Options.Clear();
        foreach (var member in party.Members.ToList())
        {
            Send(member, "ReceivePartyQuestCompleted");
            foreach (var (_, item, quantity) in taken.Where(t => t.Member == member)) SendSlots(member, Character.CategoryOf(item), member.Character.Remove(item, quantity));
            GrantRewards(member, quest.Rewards.OfType<QuestRewardExperience>(), rewardItems);
        }
    }

    /// <summary>Counts what the members hold together for the party quest's collect objectives.</summary>
    private void CountPartyQuest(Party party)
    {
        if (party?.ActiveQuest == null) return;

        var changed = false;
        foreach (var collect in party.ActiveQuest.Objectives.OfType<CollectItemObjective>())
        {
            var held = Math.Min(party.Members.Sum(member => member.Character.Held(collect.ItemIdentifier)), collect.MaxProgress);
            if (held == collect.Progress) continue;

            collect.SetProgress(held);
            changed = true;
        }

        if (changed) SendPartyQuestObjectives(party);
    }

    private void SendPartyQuestObjectives(Party party)
    {
        foreach (var member in party.Members) Send(member, "ReceivePartyQuestObjectivesChanged", Pack(party.ActiveQuest.Objectives));
    }
}
