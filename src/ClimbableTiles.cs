/*
 * Tile layer implementing IClimbable; on entering the tree it reapplies its z-index and copies the
 * exported speed multiplier into the public property.
 */
using Godot;

[Tool]
public partial class ClimbableTiles : TileMapLayer, IClimbable
{
    [Export]
    private EnvironmentZIndex _zIndex
    {
        get => (EnvironmentZIndex)ZIndex;
        set
        {
            ZIndex = (int)value;
            // Setting the layer also updates y-sorting to match it.
            SetYSortEnabled(General.IsYSortableEnvironmentLayer(value));
        }
    }

    public float ClimbingSpeedMultiplier { get; set; }

    [Export]
    private float _climbingSpeedMultiplier = 1.0f;

    public override void _EnterTree()
    {
        SetZIndex((int)_zIndex);
        ClimbingSpeedMultiplier = _climbingSpeedMultiplier;
    }
}
