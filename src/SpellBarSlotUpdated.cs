
/// <summary>
/// Handler signature with a slot index, a spell and a save flag.
/// </summary>
public delegate void SpellBarSlotUpdatedEventHandler(int index, SpellIdentifier spellIdentifier, bool save);
