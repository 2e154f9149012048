/*
 * Plays the player's climbing and running sounds on a 2D audio player, picking a randomized clip
 * set from the requested effect and the ground surface last reported by the GroundSurfaceChanged
 * event. Six static clip arrays are loaded once for the type and copied into per-instance
 * randomizers in _Ready, so PlayEffect has no clips to pick from before _Ready runs. PlayEffect
 * swaps the stream only when the effect or surface has changed and otherwise replays the current
 * randomizer. A surface change during an active effect restarts it with the new set, and
 * OnFinished replays effects listed as loopable.
 */
using Godot;

public partial class PlayerSpriteSurfaceSoundEffects : AudioStreamPlayer2D
{
    public enum EffectName
    {
        Climb,
        Run
    }

    /// <summary>
    /// Static arrays load during type initialization and are shared by every instance. Each of the
    /// six arrays holds six clips.
    /// </summary>
    private static readonly AudioStreamWav[] _climbSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/climb_6.wav")
    ];
    private static readonly AudioStreamWav[] _runGrassSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_grass_6.wav")
    ];
    private static readonly AudioStreamWav[] _runWoodSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_wood_6.wav")
    ];
    private static readonly AudioStreamWav[] _runStoneSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_stone_6.wav")
    ];
    private static readonly AudioStreamWav[] _runSnowSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_snow_6.wav")
    ];
    private static readonly AudioStreamWav[] _runIceSounds =
    [
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_1.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_2.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_3.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_4.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_5.wav"),
        GD.Load<AudioStreamWav>("res://assets/audio/effects/player/run_ice_6.wav")
    ];
    /// <summary>
    /// OnFinished checks effects against this list. Since it holds both enum values, any active
    /// effect is replayed.
    /// </summary>
    private static readonly System.Collections.Generic.List<EffectName> _loopableEffectNames = [EffectName.Climb, EffectName.Run];

    /// <summary>
    /// RandomNoRepeats picks a random clip on each play and avoids playing the same clip twice in a
    /// row when it can.
    /// </summary>
    private AudioStreamRandomizer _climbRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private AudioStreamRandomizer _runGrassRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private AudioStreamRandomizer _runWoodRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private AudioStreamRandomizer _runStoneRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private AudioStreamRandomizer _runSnowRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private AudioStreamRandomizer _runIceRandomizer = new() { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };

    /// <summary>
    /// Null means no effect is active. StopEffect and OnGroundSurfaceChanged both rely on this to
    /// decide whether to act.
    /// </summary>
    private EffectName? _currentEffectName;
    /// <summary>
    /// Holds the enum's default value until the first GroundSurfaceChanged event arrives.
    /// </summary>
    private Surface _currentSurface;
    /// <summary>
    /// Set by the surface handler and cleared by PlayEffect. This forces the next PlayEffect to
    /// reselect the randomizer even when the effect name is unchanged.
    /// </summary>
    private bool _surfaceChanged;

    public PlayerSpriteSurfaceSoundEffects()
    {
        Bus = General.SoundEffectsBusName;
    }

    public override void _Ready()
    {
        // Subscribes to a static event. The matching unsubscribe in _ExitTree stops the event from
        // reaching this node after it leaves the tree.
        Events.GroundSurfaceChanged += OnGroundSurfaceChanged;

        // AddStream with index i places each clip at position i, so the randomizer's order follows
        // the array's.
        for (int i = 0; i < _climbSounds.Length; i++)
            _climbRandomizer.AddStream(i, _climbSounds[i]);

        for (int i = 0; i < _runGrassSounds.Length; i++)
            _runGrassRandomizer.AddStream(i, _runGrassSounds[i]);
        
        for (int i = 0; i < _runWoodSounds.Length; i++)
            _runWoodRandomizer.AddStream(i, _runWoodSounds[i]);
        
        for (int i = 0; i < _runStoneSounds.Length; i++)
            _runStoneRandomizer.AddStream(i, _runStoneSounds[i]);
        
        for (int i = 0; i < _runSnowSounds.Length; i++)
            _runSnowRandomizer.AddStream(i, _runSnowSounds[i]);
        
        for (int i = 0; i < _runIceSounds.Length; i++)
            _runIceRandomizer.AddStream(i, _runIceSounds[i]);
    }

    public override void _ExitTree()
    {
        Events.GroundSurfaceChanged -= OnGroundSurfaceChanged;
    }

    public void PlayEffect(EffectName effectName)
    {
        // Same effect on the same surface: the current randomizer is already assigned, so Play
        // restarts it and a fresh clip is drawn.
        if (_currentEffectName == effectName && !_surfaceChanged)
        {
            Play();
            return;
        }

        _currentEffectName = effectName;
        _surfaceChanged = false;

        // For example, Run on Ice returns _runIceRandomizer. Climb returns _climbRandomizer
        // whatever the surface.
        AudioStreamRandomizer randomizer = GetRandomizer(effectName, _currentSurface);

        // Null means Run on a surface with no mapped set. _currentEffectName was just set, so
        // StopEffect passes its guard, stops playback and clears the name, and later surface
        // events won't resume the effect.
        if (randomizer is null)
        {
            StopEffect();
            return;
        }

        Stream = randomizer;
        Play();
    }

    public void StopEffect()
    {
        // With no active effect, Stop is not called.
        if (!_currentEffectName.HasValue)
            return;

        _currentEffectName = null;
        Stop();
    }

    private void OnGroundSurfaceChanged(Surface surface)
    {
        _currentSurface = surface;
        _surfaceChanged = true;

        // The surface is recorded even when idle, so the next PlayEffect call uses it.
        if (!_currentEffectName.HasValue)
            return;

        // Because _surfaceChanged is now true, PlayEffect picks the randomizer for the new surface
        // and restarts at once, cutting off the clip that was playing.
        PlayEffect(_currentEffectName.Value);
    }

    private void OnFinished()
    {
        // Effects not in the loopable list end after one clip.
        if (!_currentEffectName.HasValue || !_loopableEffectNames.Contains(_currentEffectName.Value))
            return;

        PlayEffect(_currentEffectName.Value);
    }

    private AudioStreamRandomizer GetRandomizer(EffectName effectName, Surface surfaceType)
    {
        // For Run, the effect is chosen first and then the surface. Unlisted values for either
        // fall through to null.
        return effectName switch
        {
            EffectName.Run => surfaceType switch
            {
                Surface.Grass => _runGrassRandomizer,
                Surface.Wood => _runWoodRandomizer,
                Surface.Stone => _runStoneRandomizer,
                Surface.Snow => _runSnowRandomizer,
                Surface.Ice => _runIceRandomizer,

                _ => null
            },
            
            EffectName.Climb => _climbRandomizer,

            _ => null
        };
    }
}
