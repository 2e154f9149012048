// Stand-in for the game server: a character's state in fights, kept in memory.
using System.Collections.Generic;

namespace Server;

public sealed partial class Character
{
    public bool IsDead;

    /// <summary>Until when (server time) enemies can't hurt it again.</summary>
    public long InvincibleUntil;

    /// <summary>When (server time) its life and mana next recover.</summary>
    public long NextRecovery;

    /// <summary>When (server time) each spell may be cast again.</summary>
    public readonly Dictionary<SpellIdentifier, long> SpellCooldowns = new();
}
