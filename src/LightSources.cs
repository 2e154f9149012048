/*
 * On entering the tree, puts the layer at z-index 0 and tints it with the shared darker or darkest
 * tile colour matching the exported brightness.
 */
using Godot;

/// <summary>
/// The node script for the "LightSources" TileMapLayer.
/// </summary>
public partial class LightSources : TileMapLayer
{
    [Export] private EnvironmentTileBrightness _brightness = EnvironmentTileBrightness.Default;

    public override void _EnterTree()
    {
        ZIndex = 0;
        // Default, and any value without a case, skips SetModulate and leaves the tint as set.
        switch (_brightness)
        {
            case EnvironmentTileBrightness.Darker:
                SetModulate(EnvironmentTiles.DarkerTileColor);
                break;
            case EnvironmentTileBrightness.Darkest:
                SetModulate(EnvironmentTiles.DarkestTileColor);
                break;
        }
    }
}
