/*
 * Fills a spell tooltip panel from spell data when the node becomes ready, using the public
 * SpellIdentifier, CharacterClass and SpellLevel fields set beforehand. SetSpellAttributes looks
 * up the attributes for the current level, writes the common values, then checks which spell
 * interfaces the attributes implement, filling matching rows and hiding the rest. It then repeats
 * those checks for the next level, or hides the whole next-level section at max level or when no
 * data exists.
 */
using Godot;
using System;
using System.Globalization;

public partial class SpellTooltip : VBoxContainer
{
    /// <summary>
    /// Each HBoxContainer holds a label pair for one attribute row. The whole row is hidden when
    /// the spell's attributes lack the matching interface, while the value Label holds the
    /// formatted number.
    /// </summary>
    [Export] private HBoxContainer _damageContainer;
    [Export] private Label _damageValue;

    [Export] private HBoxContainer _forceContainer;
    [Export] private Label _forceValue;

    [Export] private HBoxContainer _baseCooldownContainer;
    [Export] private Label _baseCooldownValue;

    [Export] private HBoxContainer _durationContainer;
    [Export] private Label _durationValue;

    [Export] private Label _manaCostValue;
    [Export] private Label _maxLevelValue;

    [Export] private HBoxContainer _nextLevelDamageContainer;
    [Export] private Label _nextLevelDamageValue;

    [Export] private HBoxContainer _nextLevelForceContainer;
    [Export] private Label _nextLevelForceValue;

    [Export] private HBoxContainer _nextLevelBaseCooldownContainer;
    [Export] private Label _nextLevelBaseCooldownValue;

    [Export] private VBoxContainer _nextLevelContainer;

    [Export] private HBoxContainer _nextLevelDurationContainer;
    [Export] private Label _nextLevelDurationValue;

    [Export] private Label _nextLevelManaCostValue;
    [Export] private Label _nextLevelTargetCountLabel;

    [Export] private Label _spellDescription;
    [Export] private Label _spellName;
    [Export] private TextureRect _spellSymbol;

    [Export] private Label _targetCountLabel;

    /// <summary>
    /// These must be assigned before the node enters the tree, because _Ready reads them only once.
    /// </summary>
    public SpellIdentifier? SpellIdentifier;
    public CharacterClass? CharacterClass;
    public int? SpellLevel;

    public override void _Ready()
    {
        // If either the identifier or the level is missing, nothing is filled, and the scene's
        // default texts stay visible.
        if (SpellIdentifier.HasValue && SpellLevel.HasValue)
        {
            SetSpellAttributes(SpellIdentifier.Value, SpellLevel.Value);
        }
    }

    private void SetSpellAttributes(SpellIdentifier spellIdentifier, int spellLevel)
    {
        var spellAttributes = SpellData.GetSpellAttributes(spellIdentifier, spellLevel);
        // An unknown spell or level returns before any label is touched, so no rows are hidden
        // either.
        if (spellAttributes == null)
        {
            return;
        }

        var spellMaxLevel = SpellData.GetSpellMaxLevel(spellIdentifier);

        // The null-conditional calls let any unassigned export be skipped without throwing.
        // CharacterClass may be null here.
        _spellSymbol?.SetTexture(SpellDisplayHandler.GetIcon(spellIdentifier, CharacterClass));
        _spellName?.SetText(SpellDisplayHandler.GetDisplayName(spellIdentifier));
        _spellDescription?.SetText(SpellDisplayHandler.GetDescription(spellIdentifier));
        _maxLevelValue?.SetText(spellMaxLevel.ToString());
        _manaCostValue?.SetText(spellAttributes.ManaCost.ToString());

        if (spellAttributes is IDamagingSpell damagingSpell)
        {
            // Shown as a whole percentage. A multiplier of 1.5 becomes 150, shown as "150%", and
            // 0.333 gives 33.3, shown as "33%".
            _damageValue?.SetText($"{Convert.ToInt32(damagingSpell.DamageMultiplier * 100f)}%");
        }
        else
        {
            _damageContainer?.Hide();
        }

        if (spellAttributes is IForceApplyingSpell forceApplyingSpell)
        {
            // Force is rounded to a whole number with no unit, so 2.6 shows as "3".
            _forceValue?.SetText(Convert.ToInt32(forceApplyingSpell.ForceMultiplier).ToString());
        }
        else
        {
            _forceContainer?.Hide();
        }

        if (spellAttributes is ITargetingSpell targetingSpell)
        {
            // Picks the singular word only for exactly one, so a count of 1 gives "Hits 1 target"
            // and a count of 3 gives "Hits 3 targets".
            _targetCountLabel?.SetText($"Hits {targetingSpell.TargetCount} {(targetingSpell.TargetCount == 1 ? "target" : "targets")}");
        }
        else
        {
            _targetCountLabel?.Hide();
        }

        if (spellAttributes is IDurationalSpell durationalSpell)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the player's locale,
            // so 2.5 always shows as "2.5".
            _durationValue?.SetText(durationalSpell.Duration.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            _durationContainer?.Hide();
        }

        if (spellAttributes is ICooldownSpell cooldownSpell)
        {
            _baseCooldownValue?.SetText(cooldownSpell.BaseCooldown.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            _baseCooldownContainer?.Hide();
        }

        // A level at or above the reported maximum has no upgrade to preview. Level 3 of a max-3
        // spell hides the section and stops here.
        if (spellLevel >= spellMaxLevel)
        {
            _nextLevelContainer?.Hide();
            return;
        }

        var nextSpellAttributes = SpellData.GetSpellAttributes(spellIdentifier, spellLevel + 1);
        // Missing data for the next level also hides the section, rather than showing empty rows.
        if (nextSpellAttributes == null)
        {
            _nextLevelContainer?.Hide();
            return;
        }

        _nextLevelManaCostValue?.SetText(nextSpellAttributes.ManaCost.ToString());

        // Each row's visibility is decided again from the next level's attributes, so a row shown
        // for the current level can be hidden in the preview. Rows are only ever hidden, never
        // shown again.
        if (nextSpellAttributes is IDamagingSpell nextDamagingSpell)
        {
            _nextLevelDamageValue?.SetText($"{Convert.ToInt32(nextDamagingSpell.DamageMultiplier * 100f)}%");
        }
        else
        {
            _nextLevelDamageContainer?.Hide();
        }

        if (nextSpellAttributes is IForceApplyingSpell nextForceApplyingSpell)
        {
            _nextLevelForceValue?.SetText(Convert.ToInt32(nextForceApplyingSpell.ForceMultiplier).ToString());
        }
        else
        {
            _nextLevelForceContainer?.Hide();
        }

        if (nextSpellAttributes is ITargetingSpell nextTargetingSpell)
        {
            _nextLevelTargetCountLabel?.SetText($"Hits {nextTargetingSpell.TargetCount} {(nextTargetingSpell.TargetCount == 1 ? "target" : "targets")}");
        }
        else
        {
            _nextLevelTargetCountLabel?.Hide();
        }

        if (nextSpellAttributes is IDurationalSpell nextDurationalSpell)
        {
            _nextLevelDurationValue?.SetText(nextDurationalSpell.Duration.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            _nextLevelDurationContainer?.Hide();
        }

        if (nextSpellAttributes is ICooldownSpell nextCooldownSpell)
        {
            _nextLevelBaseCooldownValue?.SetText(nextCooldownSpell.BaseCooldown.ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            _nextLevelBaseCooldownContainer?.Hide();
        }
    }
}
