/*
 * Plays a dialog click on press through one static sound player, which the first instance to
 * become ready looks up.
 */
using Godot;

public partial class AudibleDialogButton : Button
{
	private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private void OnAudibleDialogButtonPressed()
	{
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DialogClick);
	}
}
