/*
 * Marks an identified spawn point in a 2D scene and reports its global position.
 */
using Godot;

public partial class SpawnMarker : Marker2D
{
    [Export(PropertyHint.None, "")]
    public SpawnMarkerIdentifier Identifier { get; private set; }
    public Vector2 SpawnPosition => GetGlobalPosition();
}
