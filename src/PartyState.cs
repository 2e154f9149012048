/*
 * MemoryPack-serializable record pairing a long-keyed string map with a string list.
 */
using MemoryPack;
using System.Collections.Generic;

[MemoryPackable]
public partial record PartyState
{
    /// <summary>
    /// Record equality compares these collections by reference, not by contents.
    /// </summary>
    public Dictionary<long, string> ActivePlayers = new Dictionary<long, string>();
    public List<string> InactivePlayers = new List<string>();
};
