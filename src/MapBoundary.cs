/*
 * A collision shape that also holds an editor-set camera offset, which MapBoundaries reads.
 */
using Godot;

public partial class MapBoundary : CollisionShape2D
{
    [Export]
    public float CameraBoundaryOffset;
}
