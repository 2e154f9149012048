using Godot;

/// <summary>
/// Represents the audio settings in the settings menu.
/// The settings control the volume for background music, ambient effects and sound effects.
/// </summary>
/// <remarks>
/// <para>
/// The mute buttons and volume sliders are configured to the respective setting in the <see cref="Settings" />.
/// This reads out the last configured values in the setting file and applies them to the elements.
/// </para>
/// <para>
/// The value changes in the UI handle the volume of the game appropriately. The volume range is set between -24dB (min)
/// to 0dB (max).
/// </para>
/// </remarks>
public partial class Audio : VBoxContainer
{
    /// <summary>
    /// Chooses whether this instance configures and shows the character pitch row.
    /// </summary>
    [Export]
    private bool _includeCharacterSettings;
    [Export]
    private AudibleCheckBox _ambienceMuteButton;
    [Export]
    private AudibleHSlider _ambienceVolumeSlider;
    [Export]
    private VBoxContainer _characterPitchContainer;
    [Export]
    private AudibleHSlider _characterPitchSlider;
    [Export]
    private AudibleCheckBox _musicMuteButton;
    [Export]
    private AudibleHSlider _musicVolumeSlider;
    [Export]
    private AudibleCheckBox _soundEffectMuteButton;
    [Export]
    private AudibleHSlider _soundEffectVolumeSlider;

    /// <inheritdoc cref="Node._Ready" />
    public override void _Ready()
    {
        if (_musicVolumeSlider is not null)
        {
            // The range must be set before the value, because a Range starts at 0 to 100 and
            // clamps, so loading -4 first would land on 0.
            _musicVolumeSlider.MaxValue = Settings.MaxVolumeDb;
            _musicVolumeSlider.MinValue = Settings.MinVolumeDb;
            // Values snap to the step counted from the minimum, giving 17 positions from -24 to 0;
            // the -4 default shows as -4.5 (-24 + 13 × 1.5).
            _musicVolumeSlider.Step = Settings.VolumeStepDb;
            // The no-signal setter keeps loading from firing the value-changed handlers, which
            // would pass the stored value straight back to Global.
            _musicVolumeSlider.SetValueNoSignal(Settings.GetAudioSetting<double>("background_music_volume", Settings.DefaultMusicVolumeDb));
        }

        if (_ambienceVolumeSlider is not null)
        {
            _ambienceVolumeSlider.MaxValue = Settings.MaxVolumeDb;
            _ambienceVolumeSlider.MinValue = Settings.MinVolumeDb;
            _ambienceVolumeSlider.Step = Settings.VolumeStepDb;
            _ambienceVolumeSlider.SetValueNoSignal(Settings.GetAudioSetting<double>("ambient_sounds_volume", Settings.DefaultAmbientSoundsVolumeDb));
        }

        if (_soundEffectVolumeSlider is not null)
        {
            _soundEffectVolumeSlider.MaxValue = Settings.MaxVolumeDb;
            _soundEffectVolumeSlider.MinValue = Settings.MinVolumeDb;
            _soundEffectVolumeSlider.Step = Settings.VolumeStepDb;
            _soundEffectVolumeSlider.SetValueNoSignal(Settings.GetAudioSetting<double>("sound_effects_volume", Settings.DefaultSoundEffectVolumeDb));
        }

        // With the flag off, the pitch slider is neither configured nor shown.
        if (_includeCharacterSettings)
        {
            if (_characterPitchSlider is not null)
            {
                // Pitch is a multiplier around 1, from 0.8 to 1.2 in 0.05 steps, which gives nine
                // positions.
                _characterPitchSlider.MaxValue = Settings.MaxPitchScale;
                _characterPitchSlider.MinValue = Settings.MinPitchScale;
                _characterPitchSlider.Step = Settings.PitchScaleStep;
                _characterPitchSlider.SetValueNoSignal(Settings.GetAudioSetting<double>("character_pitch", Settings.DefaultPitchScale));
            }

            _characterPitchContainer?.Show();
        }
        else
        {
            _characterPitchContainer?.Hide();
        }

        // Set without signals for the same reason as the sliders, so restoring the toggles does
        // not call the mute handlers.
        _musicMuteButton?.SetPressedNoSignal(Settings.GetAudioSetting<bool>("background_music_muted", false));
        _ambienceMuteButton?.SetPressedNoSignal(Settings.GetAudioSetting<bool>("ambient_sounds_muted", false));
        _soundEffectMuteButton?.SetPressedNoSignal(Settings.GetAudioSetting<bool>("sound_effects_muted", false));
    }

    /// <summary>
    /// Sets the muted status when the button in the scene is toggled on or off.
    /// </summary>
    /// <param name="toggledOn">Whether the button is toggled on; the background music is muted, otherwise not.</param>
    /// <seealso cref="Global.SetBackgroundMusicMuted" />
    private static void OnMusicMuteButtonToggled(bool toggledOn) => Global.SetBackgroundMusicMuted(toggledOn, true);

    /// <summary>
    /// Sets the muted status when the button in the scene is toggled on or off.
    /// </summary>
    /// <param name="toggledOn">Whether the button is toggled on; the ambient sounds is muted, otherwise not.</param>
    /// <seealso cref="Global.SetAmbientSoundsMuted" />
    private static void OnAmbienceMuteButtonToggled(bool toggledOn) => Global.SetAmbientSoundsMuted(toggledOn, true);

    /// <summary>
    /// Sets the ambient sounds volume when the slider value in the scene is changed.
    /// </summary>
    /// <param name="value">The value of the slider in the scene.</param>
    /// <seealso cref="Global.SetAmbientSoundsVolume" />
    private static void OnAmbienceVolumeSliderValueChanged(double value) => Global.SetAmbientSoundsVolume(value, true);

    /// <summary>
    /// Sets the sound effects muted status when the button in the scene is toggled on or off.
    /// </summary>
    /// <param name="toggledOn">Whether the button is toggled on; the sound effects is muted, otherwise not.</param>
    /// <seealso cref="Global.SetSoundEffectsMuted" />
    private static void OnSoundEffectMuteButtonToggled(bool toggledOn) => Global.SetSoundEffectsMuted(toggledOn, true);

    /// <summary>
    /// Sets the background music volume when the slider value in the scene is changed.
    /// </summary>
    /// <param name="value">The value of the slider in the scene.</param>
    /// <seealso cref="Global.SetBackgroundMusicVolume" />
    private static void OnMusicVolumeSliderValueChanged(double value) => Global.SetBackgroundMusicVolume(value, true);

    /// <summary>
    /// Sets the sound effects volume when the slider value in the scene is changed.
    /// </summary>
    /// <param name="value">The value of the slider in the scene.</param>
    /// <seealso cref="Global.SetSoundEffectsVolume" />
    private static void OnSoundEffectVolumeSliderValueChanged(double value) => Global.SetSoundEffectsVolume(value, true);

    /// <summary>
    /// Sets the character pitch when the slider value in the scene is changed.
    /// </summary>
    /// <param name="value">The value of the slider in the scene.</param>
    /// <seealso cref="Nodes.Global" />
    /// <seealso cref="Global.SetCharacterPitch" />
    private void OnCharacterPitchSliderValueChanged(double value) => Nodes.Global?.SetCharacterPitch(value, true);
}
