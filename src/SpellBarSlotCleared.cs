/*
 * Handler signature receiving the index of the cleared spell bar slot.
 */
using Godot;


public delegate void SpellBarSlotClearedEventHandler(int index);
