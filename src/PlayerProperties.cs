using MemoryPack;

/// <summary>
/// Represents the dynamic state of a player.
/// </summary>
[MemoryPackable]
public partial struct PlayerProperties
{
    /// <summary>
    /// Without required, the last four fields fall back to their defaults when left unset: false
    /// leaves IsActive off.
    /// </summary>
    public required float PositionX;
    public required float PositionY;

    public PlayerFaceAnimation FaceAnimation;
    public PlayerBodyAnimation BodyAnimation;
    public PlayerOrientation Orientation;
    public bool IsActive;
}
