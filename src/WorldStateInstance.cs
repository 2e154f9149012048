/*
 * Groups a time, a map, and player and enemy property dictionaries keyed by long and ulong ids.
 */
using System.Collections.Generic;


#pragma warning disable CS0169

public struct WorldStateInstance
{
	public long Time;
	public MapIdentifier Map;
	public Dictionary<long, PlayerProperties> PlayerStates;
	public Dictionary<ulong, EnemyProperties> EnemyStates;
}
