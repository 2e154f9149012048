/*
 * MemoryPack-serializable consumable effect pairing a float duration with stat modifiers, each
 * mapped to one integer.
 */
using System.Collections.Generic;
using MemoryPack;

[MemoryPackable]
public readonly partial record struct StatModifierConsumableEffect : IConsumableEffect
{
    public float Duration { get; init; }
    public Dictionary<StatModifier, int> Effects { get; init; }
}
