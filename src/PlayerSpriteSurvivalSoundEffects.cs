/*
 * Plays a two-part survival cue: a buildup clip at normal pitch, then a breath clip at the
 * character pitch. PlaySurvivalSound sets a flag so OnFinished chains the breath once. A static
 * pitch value is kept current by pitch-change events.
 */
using Godot;

public partial class PlayerSpriteSurvivalSoundEffects : AudioStreamPlayer2D {
	/// <summary>
	/// The field is static, so every instance shares the latest pitch from the handler.
	/// </summary>
	private static float _pitchScale = Settings.GetAudioSetting<float>("character_pitch", 1.0f);
	
	private static readonly AudioStreamWav _survivalBreathSound = GD.Load<AudioStreamWav>("res://assets/audio/effects/player/survival_breath.wav");
	private static readonly AudioStreamWav _survivalBuildupSound = GD.Load<AudioStreamWav>("res://assets/audio/effects/player/survival_buildup.wav");
	
	private bool _shouldPlayBreathSound = false;
	
	public PlayerSpriteSurvivalSoundEffects() {
		this.SetBus(General.SoundEffectsBusName);
	}

	public override void _Ready() {
		Events.CharacterPitchChanged += OnCharacterPitchChanged;
	}
	
	public override void _ExitTree() {
		Events.CharacterPitchChanged -= OnCharacterPitchChanged;
	}
	
	public void PlaySurvivalSound() {
		// The buildup clip ignores the character pitch.
		this.SetPitchScale(1);
		this.SetStream(_survivalBuildupSound);
		_shouldPlayBreathSound = true;
		this.Play();
	}
	
	private void PlayBreath() {
		this.SetPitchScale(_pitchScale);
		this.SetStream(_survivalBreathSound);
		this.Play();
	}
	
	private static void OnCharacterPitchChanged(double pitchScale) {
		_pitchScale = (float) pitchScale;
	}
	
	private void OnFinished() {
		if(_shouldPlayBreathSound) {
			this.PlayBreath();
		}
		
		// The flag is cleared here, so the breath clip ending does not start it again.
		_shouldPlayBreathSound = false;
	}
}
