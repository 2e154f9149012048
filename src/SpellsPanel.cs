/*
 * Keeps a list of per-spell UI entries in step with the player's class, spell levels, unlockable
 * spells and unallocated spell points, through static Events handlers attached in _Ready and
 * detached in _ExitTree. A class change frees the old entries and builds one for each spell of the
 * new class. Level events go through CreateOrUpdateSpellEntry, which makes an entry the first time
 * an identifier is seen and reuses it after that. The cached point count feeds each entry's level
 * display and increment button.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class SpellsPanel : VBoxContainer
{
    private static readonly PackedScene _spellEntryScene = ResourceLoader.Load<PackedScene>("res://user_interface/book_panel/stats_page/spells_panel/spell_entry/spell_entry.tscn");

    [Export]
    private VBoxContainer _spellContainer;
    [Export]
    private Label _unallocatedPointsValueLabel;

    /// <summary>
    /// Last known point count, passed to SetLevel for every created or updated entry and lowered
    /// locally on each increment event.
    /// </summary>
    private int _unallocatedSpellPoints = 0;
    private Player _player;

    // SpellIdentifier, SpellEntry
    private Dictionary<SpellIdentifier, SpellEntry> _spellEntries = [];

    public override void _Ready()
    {
        Events.PlayerClassChanged += OnPlayerClassChanged;
        Events.PlayerSpellLevelChanged += OnPlayerSpellLevelChanged;
        Events.PlayerSpellLevelsChanged += OnPlayerSpellLevelsChanged;
        Events.PlayerSpellLevelIncremented += OnPlayerSpellLevelIncremented;
        Events.PlayerUnallocatedSpellPointsChanged += OnPlayerUnallocatedSpellPointsChanged;
        Events.PlayerUnlockableSpellsChanged += OnPlayerUnlockableSpellsChanged;

        // Looked up after subscribing, and may be null; handlers then fall back to empty levels,
        // the Mage class and level 0.
        _player = GetNodeOrNull<Player>(NodePaths.Player);
    }

    /// <summary>
    /// Events is static, so without this detach its handlers would keep calling into a panel that
    /// has left the tree.
    /// </summary>
    public override void _ExitTree()
    {
        Events.PlayerClassChanged -= OnPlayerClassChanged;
        Events.PlayerSpellLevelChanged -= OnPlayerSpellLevelChanged;
        Events.PlayerSpellLevelsChanged -= OnPlayerSpellLevelsChanged;
        Events.PlayerSpellLevelIncremented -= OnPlayerSpellLevelIncremented;
        Events.PlayerUnallocatedSpellPointsChanged -= OnPlayerUnallocatedSpellPointsChanged;
        Events.PlayerUnlockableSpellsChanged -= OnPlayerUnlockableSpellsChanged;
    }

    private void OnPlayerClassChanged(CharacterClass characterClass)
    {
        // Update the spells that have been unlocked to ensure the correct new ones are shown
        Dictionary<SpellIdentifier, int> spellLevels = _player?.SpellHandler?.SpellLevels ?? [];
        // Built from the spells the player already has levels in, plus the player's current class
        // and level, before the old entries are dropped.
        HashSet<SpellIdentifier> unlockableSpells = SpellData.GetUnlockableSpells(
            spellLevels.Keys.ToHashSet(),
            _player?.CharacterClass ?? CharacterClass.Mage,
            _player?.StatHandler.Level ?? 0);

        // Clear existing spell entries
        foreach (SpellEntry spellEntry in _spellEntries.Values)
        {
            // QueueFree only frees the node at the end of the frame, but the dictionary is emptied
            // at once, so every spell of the new class gets a fresh entry.
            spellEntry.QueueFree();
        }
        _spellEntries.Clear();

        // Get the spell identifiers for this class and initialize the spell entries for them
        List<SpellIdentifier> spellIdentifiers = SpellData.GetClassSpells(characterClass);
        foreach (SpellIdentifier spellIdentifier in spellIdentifiers)
        {
            CreateOrUpdateSpellEntry(
                spellIdentifier,
                spellLevels.GetValueOrDefault(spellIdentifier),
                GetSpellEntryState(spellLevels, unlockableSpells, spellIdentifier));
        }
    }

    private void OnPlayerSpellLevelChanged(SpellIdentifier spellIdentifier, int spellLevel)
    {
        // A level event means the spell is learned, so it is always shown as Unlocked.
        CreateOrUpdateSpellEntry(spellIdentifier, spellLevel, SpellEntryState.Unlocked);
    }

    private void OnPlayerSpellLevelsChanged(Dictionary<SpellIdentifier, int> spellLevels)
    {
        foreach ((SpellIdentifier spellIdentifier, int spellLevel) in spellLevels)
        {
            CreateOrUpdateSpellEntry(spellIdentifier, spellLevel, SpellEntryState.Unlocked);
        }
    }

    private void CreateOrUpdateSpellEntry(SpellIdentifier spellIdentifier,
        int spellLevel,
        SpellEntryState spellEntryState)
    {
        // Keying by identifier means repeated events update one node instead of adding duplicates.
        if (!_spellEntries.TryGetValue(spellIdentifier, out SpellEntry spellEntry))
        {
            // Create a new spell entry for this spell identifier
            spellEntry = _spellEntryScene.Instantiate<SpellEntry>();
            _spellContainer?.AddChild(spellEntry);

            _spellEntries.Add(spellIdentifier, spellEntry);

            spellEntry.Initialize(spellIdentifier, _player?.CharacterClass ?? CharacterClass.Mage);
        }

        spellEntry.SetLevel(spellLevel, _unallocatedSpellPoints);
        spellEntry.SetState(spellEntryState);
    }

    private void OnPlayerUnallocatedSpellPointsChanged(int unallocatedSpellPoints)
    {
        _unallocatedSpellPoints = unallocatedSpellPoints;
        // The label is clamped at 0, but the raw value is stored. For example, an increment at 0
        // points stores -1 and shows 0, and since -1 > 0 is false the buttons are disabled.
        _unallocatedPointsValueLabel?.SetText(Math.Max(unallocatedSpellPoints, 0).ToString());

        // Update the increment buttons of all spell entries
        foreach (SpellEntry spellEntry in _spellEntries.Values)
        {
            spellEntry.RefreshIncrementButton(unallocatedSpellPoints > 0);
        }
    }

    private void OnPlayerUnlockableSpellsChanged(HashSet<SpellIdentifier> unlockableSpells)
    {
        // With no container set, existing entries keep their current state.
        if (_spellContainer == null)
        {
            return;
        }

        Dictionary<SpellIdentifier, int> spellLevels = _player?.SpellHandler?.SpellLevels ?? [];

        foreach ((SpellIdentifier spellIdentifier, SpellEntry spellEntry) in _spellEntries)
        {
            spellEntry.SetState(GetSpellEntryState(spellLevels, unlockableSpells, spellIdentifier));
        }
    }

    private void OnPlayerSpellLevelIncremented(SpellIdentifier spellIdentifier)
    {
        // Spends one point locally: 3 points become 2, and the label and buttons refresh without
        // waiting for a points event.
        OnPlayerUnallocatedSpellPointsChanged(_unallocatedSpellPoints - 1);
    }

    private static SpellEntryState GetSpellEntryState(Dictionary<SpellIdentifier, int> spellLevels,
        HashSet<SpellIdentifier> unlockableSpells,
        SpellIdentifier spellIdentifier)
    {
        // A spell with a level counts as Unlocked even if it is also in the unlockable set; spells
        // in neither are Unavailable.
        if (spellLevels.ContainsKey(spellIdentifier))
        {
            return SpellEntryState.Unlocked;
        }
        else if (unlockableSpells.Contains(spellIdentifier))
        {
            return SpellEntryState.Locked;
        }

        return SpellEntryState.Unavailable;
    }
}
