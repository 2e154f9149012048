/*
 * Splits a kill's experience among the players who damaged the target or among party members, and
 * applies gained experience to a level and experience pair, capped at level 100.
 */
using System;
using System.Collections.Generic;


public static class ExperienceCalculator
{
	private const int MaxLevel = 100;

	public static Dictionary<long, int> ComputeExperienceDistribution(Dictionary<long, int> damagedByPlayers, int maxLife, int experience)
	{
		var experienceDistribution = new Dictionary<long, int>();
		foreach (var contributorId in damagedByPlayers.Keys)
		{
			// Share of the target's life dealt by this player, with maxLife clamped to at least 1
			// to avoid dividing by zero; 50 damage on 200 life with 1000 experience gives 250,
			// truncated.
			var damageRate = damagedByPlayers[contributorId] / (float)Math.Max(maxLife, 1);
			experienceDistribution[contributorId] = (int)(damageRate * experience);
		}

		return experienceDistribution;
	}

	public static (int, int) ComputePartyExperienceDistribution(int numOtherMembers, int experience)
	{
		// One other member gives 0.95; four or more bottom out at 0.8.
		var leaderRate = Math.Max(1f - numOtherMembers / 20f, 0.8f);
		var leaderExperience = Convert.ToInt32(leaderRate * experience);
		if (numOtherMembers <= 0) return (leaderExperience, 0);

		// Two others give 0.225; five or more bottom out at 0.15.
		var memberRate = Math.Max(0.275f - numOtherMembers * 0.025f, 0.15f);
		var memberExperience = Convert.ToInt32(memberRate * experience);
		return (leaderExperience, memberExperience);
	}

	public static (int, int) ComputeIncrementedExperience(int currentLevel, int currentExperience, int addedExperience)
	{
		// The result is (experience, level), the reverse of the parameter order.
		if (currentLevel >= MaxLevel) return (0, currentLevel);

		var updatedLevel = currentLevel;
		var updatedExperience = currentExperience;
		var remainingExperience = GetMaxExperienceForLevel(currentLevel) - currentExperience;
		var remainingAddedExperience =
			addedExperience;
		// Surplus carries across several levels: level 1 at 10/15 plus 40 passes level 2 (needs
		// 27) and ends at level 3 with 8.
		while (remainingAddedExperience > 0)
			if (remainingAddedExperience >= remainingExperience)
			{
				updatedLevel = Math.Min(updatedLevel + 1, MaxLevel);
				updatedExperience = 0;
				// On reaching level 100, the leftover experience is dropped and experience stays
				// 0.
				if (updatedLevel >= MaxLevel)
				{
					break;
				}

				remainingAddedExperience -= remainingExperience;
				remainingExperience = GetMaxExperienceForLevel(updatedLevel);
			}
			else
			{
				updatedExperience += remainingAddedExperience;
				remainingAddedExperience = 0;
			}

		return (updatedExperience, updatedLevel);
	}

	public static int GetMaxExperienceForLevel(int level)
	{
		// Level 1 needs 15 and level 2 needs 27; levels outside 1 to 99 return 0.
		return level < 1 || level >= MaxLevel ? 0 : Convert.ToInt32(Math.Pow(level * 1.1, 3.25)) + 14;
	}
}
