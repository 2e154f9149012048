/*
 * Holds a player's level, willpower, mana and movement bonus, and reports changes through Events.
 * SetStats copies incoming stats and then reapplies movement. RefreshPlayerMovement turns the
 * player's status afflictions into input blocking, a speed adjustment and a jump value. Experience
 * updates detect a level-up by comparing against the stored Level, so ProcessExperienceInitialized
 * should set Level before the first change.
 */
using System;

public class PlayerStatHandler(Player player)
{
    public int Level;
    public int Willpower;

    private int _addedMovementSpeed;
    private int _mana;

    public int Mana
    {
        get => _mana;
        set
        {
            _mana = value;
            Events.InvokePlayerManaChanged(_mana);
        }
    }

    public void SetStats(PlayerStats playerStats)
    {
        // Null stats leave every value unchanged and raise no event.
        if (playerStats == null)
            return;

        Willpower = playerStats.Willpower;
        _addedMovementSpeed = playerStats.MovementSpeed;

        RefreshPlayerMovement();
        Events.InvokePlayerStatsChanged(playerStats);
    }

    public void ProcessExperienceChange(int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience)
    {
        // With Level 4 and updatedLevel 5, the level event fires and ProcessLevelUp runs. An equal
        // or lower level only stores the value and raises the experience event.
        var didLevelUp = updatedLevel > Level;

        Level = updatedLevel;

        if (didLevelUp)
        {
            Events.InvokePlayerLevelChanged(updatedLevel, true);
            player.ProcessLevelUp();
        }

        Events.InvokePlayerExperienceChanged(addedExperience, updatedLevel, updatedMaxExperience, updatedExperience);
    }

    public void ProcessExperienceInitialized(int level, int maxExperience, int experience)
    {
        Level = level;
        Events.InvokePlayerExperienceChanged(0, level, maxExperience, experience);
    }

    public void RefreshPlayerMovement()
    {
        if (player.BuffHandler == null)
            return;

        // Freeze or Stun block inputs and return early, so the previous speed and jump stay in
        // place.
        if (player.BuffHandler.HasStatusAffliction(StatusAffliction.Freeze) ||
            player.BuffHandler.HasStatusAffliction(StatusAffliction.Stun))
        {
            player.InputsBlockedByStatusAffliction = true;

            return;
        }

        player.InputsBlockedByStatusAffliction = false;

        if (player.BuffHandler.HasStatusAffliction(StatusAffliction.MovementNormalize))
        {
            player.SetSpeedAdjustment(0);
            player.SetJump(PlayerData.DefaultJump);
        }
        else
        {
            // A movement bonus of 20 with Slow gives an adjustment of -30.
            var movementAdjustment = _addedMovementSpeed;
            if (player.BuffHandler.HasStatusAffliction(StatusAffliction.Slow))
                movementAdjustment -= 50;

            player.SetSpeedAdjustment(movementAdjustment);

            var jumpAdjustment = PlayerData.DefaultJump;
            // Convert.ToInt32 rounds 187.5 half to even, which adds 188 to the jump.
            if (player.BuffHandler.HasStatusAffliction(StatusAffliction.Slow))
                jumpAdjustment += Convert.ToInt32(187.5f);

            player.SetJump(jumpAdjustment);
        }
    }
}
