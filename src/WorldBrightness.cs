/*
 * Sets how much the world canvas is darkened, using a graded brightness level. Each level below
 * Full shows the modulate node with an equal grey tint at that fraction of full brightness. Full
 * hides the node, so the canvas is drawn untinted.
 */
using Godot;

public partial class WorldBrightness : CanvasModulate
{
    public void SetBrightness(WorldBrightnessLevel level)
    {
        // There is no default branch, so a level not listed here leaves the current colour and
        // visibility as they were.
        switch (level)
        {
            case WorldBrightnessLevel.Full:
                Hide();
                break;
            // CanvasModulate multiplies the canvas colours by this tint, so 0.9 keeps 90% of each
            // RGB channel. Alpha stays at 1 so opacity is unchanged.
            case WorldBrightnessLevel.Nine:
                SetColor(new Color(0.9f, 0.9f, 0.9f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Eight:
                SetColor(new Color(0.8f, 0.8f, 0.8f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Seven:
                SetColor(new Color(0.7f, 0.7f, 0.7f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Six:
                SetColor(new Color(0.6f, 0.6f, 0.6f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Five:
                SetColor(new Color(0.5f, 0.5f, 0.5f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Four:
                SetColor(new Color(0.4f, 0.4f, 0.4f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Three:
                SetColor(new Color(0.3f, 0.3f, 0.3f, 1));
                Show();
                break;
            case WorldBrightnessLevel.Two:
                SetColor(new Color(0.2f, 0.2f, 0.2f, 1));
                Show();
                break;
        }
    }
}
