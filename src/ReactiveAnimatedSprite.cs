/*
 * Animated environment sprite whose exported layer sets its draw order and Y-sorting, with an
 * editor-set radius, sound kind and reversibility flag.
 */
using Godot;

/// <summary>
/// An animated sprite that can react to the player's presence.
/// </summary>
[GlobalClass]
[Tool]
public partial class ReactiveAnimatedSprite : AnimatedSprite2D
{
    [Export]
    private EnvironmentZIndex _zIndex
    {
        get => (EnvironmentZIndex)ZIndex;
        set
        {
            // Setting the layer also turns Y-sorting on or off according to
            // General.IsYSortableEnvironmentLayer.
            ZIndex = (int)value;
            SetYSortEnabled(General.IsYSortableEnvironmentLayer(value));
        }
    }

    [Export]
    public float AreaRadius;

    [Export]
    public AudioType Audio;

    [Export]
    public bool Reversible;

    public enum AudioType
    {
        None,
        BushRustle,
        RootCurl
    }

    public override void _Ready()
    {
        ZIndex = (int)_zIndex;
    }
}
