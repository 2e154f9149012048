/*
 * A consumable effect that MemoryPack can serialize, pairing a required duration with a required
 * experience-increase effect.
 */
using MemoryPack;


[MemoryPackable]
public partial record struct ExperienceConsumableEffect : IConsumableEffect
{
    public required float Duration { get; init; }
    public required ExperienceIncreaseEffect Effect { get; init; }
}
