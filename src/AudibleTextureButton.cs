/*
 * Gives a texture button the same sounds as the checkbox: a hover sound on pointer or focus entry
 * and a click sound on press, with no sound while it is disabled.
 */
using Godot;

public partial class AudibleTextureButton : TextureButton
{
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    /// <summary>
    /// Protected, so subclasses can call it to keep the hover sound in their own handlers.
    /// </summary>
    protected void OnMouseEntered()
    {
        if (!IsDisabled())
            _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }

    private void OnFocusEntered()
    {
        if (!IsDisabled())
            _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }

    private void OnPressed()
    {
        if (!IsDisabled())
            _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonClick);
    }
}
