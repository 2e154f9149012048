/*
 * Godot area node for a map portal whose editor-set exports configure it; it names itself from its
 * identifier and reports a spawn point.
 */
using Godot;

[ScriptPath("res://common/maps/portal/Portal.cs")]
public partial class Portal : Area2D
{
    [Export]
    public bool Active = true;

    [Export]
    public bool AutoTrigger = true;

    [Export]
    public bool Flip;

    [Export]
    public PortalIdentifier Identifier;

    [Export]
    public bool KillEnemy;

    [Export]
    public RegionIdentifier RegionDisplay = RegionIdentifier.Unknown;

    [Export]
    private Marker2D _spawnMarker;

    public override void _Ready() => Name = MapData.GetPortalNodeName(Identifier);

    public Vector2 SpawnPosition {
        get {
            // Without an assigned spawn marker, the portal's own global position is used.
            return _spawnMarker?.GlobalPosition ?? GlobalPosition;
        }
    }
}
