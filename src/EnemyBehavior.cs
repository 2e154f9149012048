
/// <summary>
/// Enemy movement and player-monitoring settings, where only the two jump fields may be left out at
/// initialization.
/// </summary>
public record struct EnemyBehavior
{
    public float JumpDelay;
    public float JumpVelocity;
    public required float MonitoringAreaRadius;
    public required EnemyMovementType MovementType;
    public required bool ShouldMonitorPlayers;
}
