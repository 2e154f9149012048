/*
 * MemoryPack-serializable consumable effect holding optional life and mana recovery values; either
 * may be null.
 */
using MemoryPack;

[MemoryPackable]
public readonly partial record struct RecoveryConsumableEffect : IConsumableEffect
{
    public RecoveryEffect? LifeRecovery { get; init; }
    public RecoveryEffect? ManaRecovery { get; init; }
}
