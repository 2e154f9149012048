/*
 * Shows or hides a gradient lighting overlay on its own canvas layer. Setting a lighting type
 * swaps the gradient inside the overlay's existing texture. A type with no gradient hides the
 * overlay.
 */
using Godot;

public partial class WorldLighting : CanvasLayer
{
    [Export] private TextureRect? _lighting;
    private GradientTexture2D _gradientTexture;

    public override void _Ready()
    {
        Layer = (int)Global.CanvasLayerIndex.WorldLighting;
        // The overlay's texture is kept so later gradient swaps change the displayed texture in
        // place. If no rect is assigned, this stays null and later calls do nothing to it.
        _gradientTexture = (GradientTexture2D)_lighting?.Texture;
    }

    public void SetLighting(WorldLightingType lightingType)
    {
        Gradient? gradientLighting = GetLightingGradient(lightingType);

        // A missing gradient hides the overlay instead of leaving the previous gradient on screen.
        if (gradientLighting == null)
        {
            _lighting?.Hide();
            return;
        }
        _gradientTexture?.SetGradient(gradientLighting);
        _lighting?.Show();
    }

    /// <summary>
    /// The resource is loaded on every call. Any type not listed returns null, which SetLighting
    /// treats as "no lighting".
    /// </summary>
    private static Gradient? GetLightingGradient(WorldLightingType lightingType)
    {
        switch (lightingType)
        {
            case WorldLightingType.WarmSunlight:
                return ResourceLoader.Load<Gradient>(
                    "res://scenes/game_world/world_lighting/gradients/warm_sunlight.tres");
            case WorldLightingType.CoolSunlight:
                return ResourceLoader.Load<Gradient>(
                    "res://scenes/game_world/world_lighting/gradients/cool_sunlight.tres");
        }

        return null;
    }
}
