using Godot;

/// <summary>
/// A sprite that can react to the player's presence.
/// </summary>
[GlobalClass]
public partial class ReactiveSprite : Sprite2D
{
    [Export]
    private EnvironmentZIndex _zIndex;

    [Export]
    public float AreaRadius;

    [Export]
    public AudioType Audio;

    public enum AudioType
    {
        Crystal,
        None
    }

    public override void _Ready()
    {
        // Applies the inspector layer when ready; unlike the animated variant, Y-sorting is left
        // unchanged.
        ZIndex = (int)_zIndex;
    }
}
