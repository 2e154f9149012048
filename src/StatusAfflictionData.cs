/// <summary>
/// Describes one status effect to apply, with its duration and chance.
/// </summary>
public struct StatusAfflictionData
{
    public required StatusAffliction StatusAffliction { get; init; }
    public required float Duration { get; init; }
    public required float Probability { get; init; }
}
