/*
 * Plays a typing sound from the text-change handler, using a sound player looked up once and
 * shared across instances.
 */
using Godot;

public partial class AudibleLineEdit : LineEdit
{
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private static void OnTextChanged(string newText)
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Type);
    }
}
