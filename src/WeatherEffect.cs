/*
 * Draws weather particles on the foreground effects layer once added to the tree.
 */
using Godot;

public partial class WeatherEffect : GpuParticles2D
{
    public override void _EnterTree() => ZIndex = (int)EntityZIndex.ForegroundEffects;
}
