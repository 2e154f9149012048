/*
 * Plays a sound when the slider starts dragging, stops dragging and changes value. All instances
 * share one sound player.
 */
using Godot;

public partial class AudibleVSlider : VSlider
{
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        // Only the first instance to become ready looks up the player; later instances reuse it.
        // Until then, every handler does nothing.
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
