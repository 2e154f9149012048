/*
 * Computes the camera limits of a map from four boundary shapes assigned in the editor. Each limit
 * is the boundary's global position on its axis plus that boundary's own offset.
 */
using Godot;

public partial class MapBoundaries : StaticBody2D
{
    [Export]
    MapBoundary _leftBoundary;

    [Export]
    MapBoundary _rightBoundary;

    [Export]
    MapBoundary _topBoundary;

    [Export]
    MapBoundary _bottomBoundary;

    /// <summary>
    /// Returns the limits as left, right, top and bottom. Left and right use X, and top and bottom
    /// use Y. An unassigned boundary makes its sum null, so that limit becomes 0. For example, a
    /// left boundary at X 100 with offset 16 gives 116.
    /// </summary>
    public (float, float, float, float) BoundaryPositions => (
        _leftBoundary?.GetGlobalPosition().X + _leftBoundary?.CameraBoundaryOffset ?? 0,
        _rightBoundary?.GetGlobalPosition().X + _rightBoundary?.CameraBoundaryOffset ?? 0,
        _topBoundary?.GetGlobalPosition().Y + _topBoundary?.CameraBoundaryOffset ?? 0,
        _bottomBoundary?.GetGlobalPosition().Y + _bottomBoundary?.CameraBoundaryOffset ?? 0
    );
}
