
/// <summary>
/// Handler signature receiving the index of the selected spell bar slot.
/// </summary>
public delegate void SpellBarSlotSelectedEventHandler(int index);
