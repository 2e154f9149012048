/*
 * Holds audio, display and cursor preferences as required fields, so an object initializer must
 * set all thirteen. Resolution and VSyncMode use Godot types.
 */
using Godot;


public struct UserSettings
{
	public required bool AmbientSoundsMuted;
	public required double AmbientSoundsVolume;
	public required double CharacterPitch;
	public required int InterfaceMargin;
	public required bool IsFullscreen;
	public required int MaxFps;
	public required Settings.MouseCursorSize MouseCursorSize;
	public required bool MusicMuted;
	public required double MusicVolume;
	public required Vector2I Resolution;
	public required bool SoundEffectsMuted;
	public required double SoundEffectsVolume;
	public required DisplayServer.VSyncMode VSyncMode;
}
