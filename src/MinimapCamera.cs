/*
 * Keeps the minimap view on the player, clamped to the current map's edges. Each frame it reads
 * the limits set from the map's boundary on load, and adds PlayerCamera's vertical offset so both
 * cameras frame the same point.
 */
using Godot;

[GlobalClass]
public partial class MinimapCamera : Camera2D
{
    [Export]
    public Player Player;

    public override void _Ready()
    {
        Events.NewMapLoaded += OnNewMapLoaded;
    }

    public override void _ExitTree()
    {
        Events.NewMapLoaded -= OnNewMapLoaded;
    }

    public override void _Process(double delta)
    {
        if (Player == null)
            return;

        float borderLeft = GetLimit(Side.Left);
        float borderRight = GetLimit(Side.Right);
        float borderTop = GetLimit(Side.Top);
        float borderBottom = GetLimit(Side.Bottom);

        // Near an edge the camera stops while the player moves on: with a left limit of 0 and
        // player X at -20, X becomes 0.
        SetGlobalPosition(new Vector2(
            x: Mathf.Clamp(Player.GlobalPosition.X, borderLeft, borderRight),
            y: Mathf.Clamp(Player.GlobalPosition.Y + PlayerCamera.CameraYOffset, borderTop, borderBottom)
        ));
    }

    private void OnNewMapLoaded(Map map)
    {
        var (borderLeft, borderTop, borderRight, borderBottom) = map.BoundaryPositions;
        SetLimit(Side.Left, Mathf.RoundToInt(borderLeft));
        SetLimit(Side.Right, Mathf.RoundToInt(borderRight));
        SetLimit(Side.Top, (int)borderTop);
        SetLimit(Side.Bottom, (int)borderBottom);
    }
}
