/*
 * Places this canvas layer at the global Minimap layer index when it enters the tree.
 */
using Godot;

public partial class MinimapLayer : CanvasLayer
{
    public override void _EnterTree()
    {
        Layer = (int)Global.CanvasLayerIndex.Minimap;
    }
}
