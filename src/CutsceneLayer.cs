/*
 * Puts this canvas layer at the cutscene index when it enters the tree.
 */
using Godot;


public partial class CutsceneLayer : CanvasLayer
{
    public override void _EnterTree()
    {
        Layer = (int)Global.CanvasLayerIndex.Cutscenes;
    }
}
