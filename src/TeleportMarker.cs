using Godot;

public partial class TeleportMarker : Area2D
{
    [Export(PropertyHint.None, "")]
    private Node2D? _targetNode;
    private static readonly Vector2 _teleportOffset = new(0, -30);
    /// <summary>
    /// Gives the target node's global position raised 30 units, or null when no target is set.
    /// </summary>
    public Vector2? TargetPosition => _targetNode is not null
        ? _targetNode.GetGlobalPosition() + _teleportOffset
        : null;
}
