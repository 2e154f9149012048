// Stand-in for the game server: a party of players, the invitations it has out, and the party
// quest it is doing, kept in memory while its members are in the world.
using System.Collections.Generic;
using System.Linq;

namespace Server;

public sealed class Party
{
    /// <summary>How many players a party holds (the profile's invite button hides at this count).</summary>
    public const int Capacity = General.MaxPartySize;

    public readonly string Id = System.Guid.NewGuid().ToString("N");
    public readonly List<Session> Members = new();

    /// <summary>The players invited and not answered yet, with who invited them.</summary>
    public readonly Dictionary<long, Session> Invited = new();

    /// <summary>The party quests each quest board offers the party, by their unique identifier.</summary>
    public readonly Dictionary<NpcIdentifier, Dictionary<uint, PartyQuest>> Options = new();

    /// <summary>How many party quests the party has completed; the boards offer the next quests of their list.</summary>
    public int Completed;

    public uint? ActiveQuestId;
    public PartyQuest ActiveQuest;

    public PartyState State => new()
    {
        ActivePlayers = Members.ToDictionary(member => member.PlayerId, member => member.Character.Name),
        InactivePlayers = [],
    };
}
