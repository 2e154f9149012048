// Stand-in for the game server: houses. Each player has a house of its own (the player house
// map, one copy per owner: the players in one house don't see those in another). The owner
// places the furniture of its cosmetics inventory there and picks it up again; the furniture
// stays for later visits. The owner, at home, invites others by id (the profile) or by name;
// an invitee who accepts is taken into the owner's house.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class RpcHandler
{
    /// <summary>The house invitations not answered yet: who invited whom.</summary>
    private readonly HashSet<(Session Inviter, Session Invitee)> _houseInvites = new();

    /// <summary>Whose map the player is on: the owner of the house it is in, else its own.</summary>
    private static Session MapOwner(Session session) =>
        session.Character.Map == MapIdentifier.PlayerHouse ? session.HouseOwner ?? session : session;

    /// <summary>Whether two players on the same map see each other (in a house, the same house).</summary>
    private static bool SameHouse(Session one, Session other) => one.Character.Map != MapIdentifier.PlayerHouse || MapOwner(one) == MapOwner(other);

    private static bool AtHome(Session session) => session.Character.Map == MapIdentifier.PlayerHouse && MapOwner(session) == session;

    /// <summary>What a house holds, sent to whoever comes in.</summary>
    private void SendHouse(Session session)
    {
        if (session.Character.Map == MapIdentifier.PlayerHouse)
            Send(session, "ReceivePlayerHouseFurnitureItems", Pack(MapOwner(session).Character.Furniture));
    }

    /// <summary>Places a furniture item of the owner's cosmetics inventory in its house; the others in the house see it.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveFurnitureItemPlacementInitiated(string uniqueIdentifier, Vector2 position, bool flipped)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = character.CosmeticsInventory.FindIndex(item => item?.UniqueIdentifier == uniqueIdentifier);
        if (!AtHome(session) || slot < 0 || !CosmeticData.IsFurnitureType(character.CosmeticsInventory[slot].CosmeticType))
        {
            // The client took the item out of its inventory already: it gets its inventory back.
            Send(session, "ReceivePlayerFurnitureItemPlacementFailed", uniqueIdentifier);
            Send(session, "ReceivePlayerCosmeticsInventoryChanged", Pack(character.CosmeticsInventory));
            return;
        }

        var item = character.CosmeticsInventory[slot];
        character.CosmeticsInventory[slot] = null;
        character.FurnitureItems[uniqueIdentifier] = item;
        var furniture = character.Furniture[uniqueIdentifier] = new FurnitureItem
        {
            CosmeticType = item.CosmeticType,
            ItemIdentifier = item.Identifier,
            IsIndestructible = item.IsIndestructible,
            PositionX = position.X,
            PositionY = position.Y,
            Flipped = flipped,
            PlacementOrder = character.Furniture.Values.Select(f => f.PlacementOrder + 1).DefaultIfEmpty(0).Max(),
        };
        SendToOthersOnMap(session, "ReceiveOtherPlayerFurnitureItemAdded", uniqueIdentifier, Pack(furniture));
    }

    /// <summary>Picks a placed furniture item up, back into a free slot of the owner's cosmetics inventory.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveFurnitureItemRemovalInitiated(string uniqueIdentifier)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = character.CosmeticsInventory.IndexOf(null);
        if (!AtHome(session) || slot < 0 || !character.Furniture.Remove(uniqueIdentifier))
        {
            Send(session, "ReceivePlayerFurnitureItemRemovalConfirmed", uniqueIdentifier, false);
            return;
        }

        character.CosmeticsInventory[slot] = character.FurnitureItems[uniqueIdentifier];
        character.FurnitureItems.Remove(uniqueIdentifier);
        Send(session, "ReceivePlayerFurnitureItemRemovalConfirmed", uniqueIdentifier, true);
        SendSlots(session, InventoryCategory.Cosmetics, slot);
        SendToOthersOnMap(session, "ReceiveOtherPlayerFurnitureItemRemoved", uniqueIdentifier);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerHouseInviteByIdInitiated(long playerId)
    {
        if (Caller is { } session) InviteToHouse(session, _world.FindSession(playerId), playerId.ToString());
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerHouseInviteByNameInitiated(string playerName)
    {
        if (Caller is { } session) InviteToHouse(session, FindSessionByName(playerName), playerName);
    }

    /// <summary>An invitation from a player at home to another player in the world; the inviter hears how it went.</summary>
    private void InviteToHouse(Session inviter, Session invitee, string inviteeName)
    {
        var response = invitee == null || invitee == inviter || !AtHome(inviter) ? HouseInviteResponse.InvalidInvite
            : _houseInvites.Contains((inviter, invitee)) ? HouseInviteResponse.AlreadyExists
            : HouseInviteResponse.Received;
        if (response == HouseInviteResponse.Received)
        {
            _houseInvites.Add((inviter, invitee));
            Send(invitee, "ReceivePlayerHouseInvite", inviter.Character.Name);
        }

        Send(inviter, "ReceivePlayerHouseInviteAcknowledged", invitee?.Character.Name ?? inviteeName, (int)response);
    }

    /// <summary>The invitee's answer: an accepted invitation takes it into the inviter's house, if the inviter is still at home.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerHouseInviteResponseInitiated(string inviterName, bool accepted)
    {
        var session = Caller;
        var inviter = FindSessionByName(inviterName);
        if (session == null) return;

        if (inviter == null || !_houseInvites.Remove((inviter, session)) || (accepted && (!AtHome(inviter) || session.Character.IsDead)))
        {
            Send(session, "ReceivePlayerHouseInviteAcknowledged", inviterName, (int)HouseInviteResponse.NoLongerValid);
            return;
        }

        Send(inviter, "ReceivePlayerHouseInviteAcknowledged", session.Character.Name, (int)(accepted ? HouseInviteResponse.Accepted : HouseInviteResponse.Declined));
        if (!accepted) return;

        // At the house's spawn marker: with no loading screen over the arrival, the exit would take the guest out again.
        Travel(session, MapIdentifier.PlayerHouse, null, inviter);
    }

    private Session FindSessionByName(string name) =>
        _world.Sessions.Values.FirstOrDefault(s => string.Equals(s.Character.Name, name, StringComparison.OrdinalIgnoreCase));
}
