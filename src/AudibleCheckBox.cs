/*
 * Plays a hover sound when the pointer or keyboard focus enters a checkbox and a click sound when
 * it is pressed, with no sound while it is disabled.
 */
using Godot;

public partial class AudibleCheckBox : CheckBox
{
    /// <summary>
    /// Static, so the first instance to become ready resolves it and later instances skip the
    /// lookup.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private void OnMouseEntered()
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
