
/// <summary>
/// Spell entry states numbered 0 to 3, from Unavailable through Unlocked.
/// </summary>
public enum SpellEntryState
{
	Unavailable,
	Locked,
	Unlocking,
	Unlocked
}
