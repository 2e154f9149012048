using Godot;

/// <summary>
/// Outline preview displayed around the color option icon if it is the currently chosen option for its slot.
/// </summary>
public partial class ColorPreview : TextureButton
{
    public int Value;

    [Export]
    private TextureRect _outlineTexture;

    /// <summary>
    /// Call with the slot's chosen value; only the option whose Value matches shows its outline.
    /// </summary>
    public void DisplayPressed(int value)
    {
        _outlineTexture?.SetVisible(value == Value);
    }

    private void OnPressed()
    {
        GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer)?.PlayEffect(SoundEffectPlayer.EffectName.ButtonClick);
    }
}
