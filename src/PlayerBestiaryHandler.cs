/*
 * Holds the player's map of enemy to spirit level, and raises an event when the whole map is set
 * or one entry changes.
 */
using System.Collections.Generic;

public class PlayerBestiaryHandler()
{
	private Dictionary<EnemyIdentifier, int> _bestiary;
	public void InitializeBestiary(Dictionary<EnemyIdentifier, int> bestiary)
	{
		_bestiary = bestiary;
		Events.InvokePlayerBestiaryUpdated(bestiary: _bestiary);
	}
	public void SetEnemySpiritLevel(EnemyIdentifier enemyIdentifier, int spiritLevel)
	{
		// Before initialization, updates are dropped silently and no event is raised.
		if (_bestiary == null) return;
		_bestiary[key: enemyIdentifier] = spiritLevel;
		Events.InvokePlayerBestiaryEntryUpdated(enemyIdentifier: enemyIdentifier, spiritLevel: spiritLevel);
	}
}
