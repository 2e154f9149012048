using Godot;

/// <summary>
/// The gas cloud area effect. Its sprite is drawn from its offset, so AreaEffects places it by
/// that offset (GetOffset) to centre the cloud on the effect's position.
/// </summary>
public partial class GasCloud : AnimatedSprite2D
{
}
