/*
 * Builds display text for stats and status afflictions: label lookups map enum values to strings,
 * and SetModifierDescription combines a signed amount, a label and an optional region note in a
 * caller-supplied StringBuilder. Enum values with no case yield an empty string rather than an
 * error.
 */
using System.Text;
using Godot;

public static class StatDisplayHandler
{
    /// <summary>
    /// Labels that begin with '%' attach directly to the number; SetModifierDescription relies on
    /// this when it decides the spacing.
    /// </summary>
    public static string GetStatModifierLabel(StatModifier statModifier)
    {
        switch (statModifier)
        {
            case StatModifier.MaxLifeFixed: return "life";
            case StatModifier.MaxManaFixed: return "mana";
            case StatModifier.AttackFixed: return "attack";
            case StatModifier.DefenseFixed: return "defense";
            case StatModifier.WisdomFixed: return "wisdom";
            case StatModifier.DexterityFixed: return "dexterity";
            case StatModifier.WillpowerFixed: return "willpower";
            case StatModifier.MovementSpeedFixed: return "movement speed";
            case StatModifier.CriticalChanceFixed: return "critical chance";
            case StatModifier.DamageReductionIgnoreFixed: return "damage reduction ignore";
            case StatModifier.DamageReductionPercent: return "% damage reduction";
            case StatModifier.BlindResistance: return "% blind resistance";
            case StatModifier.BurnResistance: return "% burn resistance";
            case StatModifier.CurseResistance: return "% curse resistance";
            case StatModifier.FreezeResistance: return "% freeze resistance";
            case StatModifier.JoltResistance: return "% jolt resistance";
            case StatModifier.PoisonResistance: return "% poison resistance";
            case StatModifier.SlowResistance: return "% slow resistance";
            case StatModifier.SpellDisableResistance: return "% spell disable resistance";
            case StatModifier.StunResistance: return "% stun resistance";
            case StatModifier.ReplenishLifeFixed: return "recovers life";
            case StatModifier.ReplenishManaFixed: return "recovers mana";
            case StatModifier.ExperienceBoostPercent: return "% experience gain";
            case StatModifier.EnemyCurrencyPercent: return "% spirit essence";
            case StatModifier.LifeStealPercent: return "% life steal";
            case StatModifier.HurtTriggerGasCloud: return "% chance to trigger gas cloud when hurt";
            case StatModifier.KnockbackResistance: return "% knockback resistance";
        }

        return string.Empty;
    }

    /// <summary>
    /// Appends to the given builder rather than returning a string, so several modifiers can
    /// accumulate in one description.
    /// </summary>
    public static void SetModifierDescription(StringBuilder description, StatModifier statModifier, float amount,
        RegionIdentifier? regionIdentifier = null)
    {
        // Zero counts as non-negative and shows as +0; negative values already carry a minus sign
        // from Append.
        if (amount >= 0)
            description.Append('+');
        // The float is formatted with the current culture, so 2.5 may print with a comma as the
        // decimal separator.
        description.Append(amount);

        string statModifierDescription = GetStatModifierLabel(statModifier);
        // Example: amount 5 with DamageReductionPercent gives "+5% damage reduction", while
        // AttackFixed gives "+5 attack".
        if (!statModifierDescription.StartsWith('%'))
            description.Append(" ");
        // AppendLine ends the stat line, so the optional region sentence starts on a new line, but
        // that sentence has no line ending of its own.
        description.AppendLine($"{statModifierDescription}");

        // The cast unwraps the nullable after the null check, and MapDisplayHandler supplies the
        // region name.
        if (regionIdentifier != null)
            description.Append(
                $"Only effective in the {MapDisplayHandler.GetRegionNameByRegionIdentifier((RegionIdentifier)regionIdentifier)} region");
    }

    public static string GetStatusAfflictionDescription(StatusAffliction statusAffliction)
    {
        switch (statusAffliction)
        {
            case StatusAffliction.Blind: return "Blinded";
            case StatusAffliction.Burn: return "Burned";
            case StatusAffliction.Curse: return "Cursed";
            case StatusAffliction.Freeze: return "Frozen";
            case StatusAffliction.Jolt: return "Jolted";
            case StatusAffliction.MovementNormalize: return "Movement Normalized";
            case StatusAffliction.Poison: return "Poisoned";
            case StatusAffliction.Slow: return "Slowed";
            case StatusAffliction.Stun: return "Stunned";
            case StatusAffliction.SpellDisable: return "Spells Disabled";
        }

        return string.Empty;
    }
}
