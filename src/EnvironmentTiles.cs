/*
 * Static tile layer whose z-index and y-sorting follow an exported layer value, and which tints
 * itself darker on entering the tree according to an exported brightness level.
 */
using Godot;

[Tool]
public partial class EnvironmentTiles : TileMapLayer
{
    [Export]
    private EnvironmentTileBrightness _brightness;

    [Export]
    public Surface Surface;

    [Export]
    private EnvironmentZIndex _zIndex
    {
        get => (EnvironmentZIndex)ZIndex;
        set
        {
            ZIndex = (int)value;
            SetYSortEnabled(General.IsYSortableEnvironmentLayer(value));
        }
    }

    /// <summary>
    /// Scaling every channel by 0.95 or 0.85 darkens tiles by 5% or 15% without changing hue.
    /// </summary>
    public static readonly Color DarkerTileColor = new Color(r: 0.95f, g: 0.95f, b: 0.95f);
    public static readonly Color DarkestTileColor = new Color(r: 0.85f, g: 0.85f, b: 0.85f);

    public override void _EnterTree()
    {
        SetZIndex((int)_zIndex);

        // Any other brightness leaves Modulate unchanged.
        switch (_brightness)
        {
            case EnvironmentTileBrightness.Darker:
                SetModulate(DarkerTileColor);
                break;

            case EnvironmentTileBrightness.Darkest:
                SetModulate(DarkestTileColor);
                break;
        }
    }
}
