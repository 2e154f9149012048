/*
 * Plays hover and click sounds for buttons through one static sound-effect player that every
 * instance shares and the first button to become ready looks up.
 */
using Godot;

public partial class AudibleButton : Button
{
	private static SoundEffectPlayer _soundEffectPlayer;
	
	public override void _Ready()
	{
		if (_soundEffectPlayer is null)
			_soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
	}
	
	private void OnMouseEntered()
	{
		// A disabled button stays silent, and mouse hover and keyboard focus both play the same
		// hover effect.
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
