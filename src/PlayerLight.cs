/*
 * Keeps a 2D point light's energy in step with each loaded map's brightness. It listens for the
 * map-loaded event only while in the scene tree and turns the map's brightness level into an
 * energy value, so darker maps get a stronger light.
 */
using Godot;

public partial class PlayerLight : PointLight2D
{
    public override void _EnterTree()
    {
        Events.NewMapLoaded += OnNewMapLoaded;
    }

    public override void _ExitTree()
    {
        // Unsubscribing on exit stops the static event from calling into a node that has left the
        // tree.
        Events.NewMapLoaded -= OnNewMapLoaded;
    }

    private void OnNewMapLoaded(Map map)
    {
        var worldBrightnessLevel = MapDisplayHandler.GetMapBrightness(map.MapIdentifier);
        // A level with no case here leaves the energy as the previous map set it.
        switch (worldBrightnessLevel)
        {
            case WorldBrightnessLevel.Full:
                SetEnergy(0.0f);
                break;
            case WorldBrightnessLevel.Nine:
                SetEnergy(0.1f);
                break;
            case WorldBrightnessLevel.Eight:
                SetEnergy(0.125f);
                break;
            case WorldBrightnessLevel.Seven:
                SetEnergy(0.15f);
                break;
            case WorldBrightnessLevel.Six:
                SetEnergy(0.175f);
                break;
            case WorldBrightnessLevel.Five:
                SetEnergy(0.2f);
                break;
            case WorldBrightnessLevel.Four:
                SetEnergy(0.225f);
                break;
            case WorldBrightnessLevel.Three:
                SetEnergy(0.25f);
                break;
            case WorldBrightnessLevel.Two:
                SetEnergy(0.275f);
                break;
        }
    }
}
