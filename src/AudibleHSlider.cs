/*
 * Plays a sound when a slider drag starts, when it ends, and on each value change, through one
 * sound player shared by all instances.
 */
using Godot;

public partial class AudibleHSlider : HSlider
{
    /// <summary>
    /// This is static, so the first instance to become ready looks it up and later instances reuse
    /// it.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private static void OnDragStarted()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.SliderDragStart);
    }

    private static void OnDragEnded(bool valueChanged)
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.SliderDragEnd);
    }

    private static void OnValueChanged(float value)
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.SliderDrag);
    }
}
