/*
 * Shares the root window's 2D world, so the minimap draws the live scene.
 */
using Godot;

[GlobalClass]
public partial class MinimapSubViewport : SubViewport
{
    public override void _Ready()
    {
        SetWorld2D(GetTree().Root.World2D);
    }
}
