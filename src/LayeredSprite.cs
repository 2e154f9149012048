/*
 * Editor-visible sprite whose exported environment layer sets its z-index and turns on Y-sorting
 * only for Y-sortable layers.
 */
using Godot;

[Tool]
public partial class LayeredSprite : Sprite2D
{
    [Export]
    private EnvironmentZIndex _zIndex
    {
        get => (EnvironmentZIndex)ZIndex;
        set
        {
            ZIndex = (int)value;
            SetYSortEnabled(General.IsYSortableEnvironmentLayer(value));
        }
    }
}
