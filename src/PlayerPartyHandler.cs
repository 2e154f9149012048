/// <summary>
/// Holds the client's current party state and applies party creation, membership changes and
/// withdrawal to it, raising the matching event after each change so listeners see the updated
/// state; a null state means no party.
/// </summary>
public class PlayerPartyHandler
{
    public PartyState? PartyState { get; private set; } = null;
    public bool IsInParty => PartyState != null;

    public void ProcessPartyCreated(PartyState partyState)
    {
        PartyState = partyState;

        // Passing null clears the party without raising the created event.
        if (PartyState != null) Events.InvokePartyCreated(PartyState);
    }

    public void ProcessPartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
    {
        switch (partyChangeType)
        {
            case PartyChangeType.PlayerJoined:
                // With no party, these updates are skipped by the null-conditional, yet the
                // changed event below is still raised.
                PartyState?.ActivePlayers.Add(partyMemberId, characterName);
                break;
            case PartyChangeType.PlayerDisconnected:
                PartyState?.ActivePlayers.Remove(partyMemberId);
                PartyState?.InactivePlayers.Add(characterName);
                break;
            case PartyChangeType.PlayerConnected:
                PartyState?.InactivePlayers.Remove(characterName);
                PartyState?.ActivePlayers.Add(partyMemberId, characterName);
                break;
            case PartyChangeType.PlayerLeft:
                PartyState?.ActivePlayers.Remove(partyMemberId);
                break;
        }

        Events.InvokePartyMemberChanged(partyChangeType, partyMemberId, characterName);
    }

    public void ProcessPartyWithdrawn()
    {
        PartyState = null;

        Events.InvokePartyWithdrawn();
    }
}
