// Stand-in for the Godot engine: sound players and streams. There is no sound device and no audio
// file, so a stream has no length: a player that is told to play is playing for one frame, then
// finishes.
using System;

namespace Godot;

public class AudioStreamPlayer : Node, IEngineProcess
{
    public event Action Finished;

    public StringName Bus { get; set; } = "Master";

    public AudioStream Stream { get; set; }

    public float VolumeDb { get; set; }

    internal bool Playing { get; private set; }

    /// <summary>
    /// fromPosition is ignored, and the player finishes on its next engine frame, where Godot plays
    /// the stream to its end.
    /// </summary>
    public void Play(float fromPosition = 0f) => Playing = true;

    public void Stop() => Playing = false;

    public void SetBus(StringName bus) => Bus = bus;

    public void SetStream(AudioStream stream) => Stream = stream;

    public void SetVolumeDb(float volumeDb) => VolumeDb = volumeDb;

    /// <summary>
    /// A new playback comes back on every call, even before Play, where Godot returns the active
    /// one, or null with an error when the player is inactive.
    /// </summary>
    public AudioStreamPlayback GetStreamPlayback() => Stream is AudioStreamPolyphonic ? new AudioStreamPlaybackPolyphonic() : new AudioStreamPlayback();

    void IEngineProcess.EngineProcess(double delta)
    {
        if (!Playing) return;

        Playing = false;
        Finished?.Invoke();
    }

    public new class PropertyName : Node.PropertyName
    {
        public new static readonly StringName VolumeDb = "volume_db";
    }
}

public class AudioStreamPlayer2D : Node2D, IEngineProcess
{
    public event Action Finished;

    public StringName Bus { get; set; } = "Master";

    public float MaxDistance { get; set; } = 2000;

    public float PitchScale { get; set; } = 1;

    public AudioStream Stream { get; set; }

    internal bool Playing { get; private set; }

    public void Play(float fromPosition = 0f) => Playing = true;

    public void Stop() => Playing = false;

    public void SetBus(StringName bus) => Bus = bus;

    public void SetMaxDistance(float pixels) => MaxDistance = pixels;

    public void SetPitchScale(float pitchScale) => PitchScale = pitchScale;

    public void SetStream(AudioStream stream) => Stream = stream;

    public AudioStreamPlayback GetStreamPlayback() => Stream is AudioStreamPolyphonic ? new AudioStreamPlaybackPolyphonic() : new AudioStreamPlayback();

    void IEngineProcess.EngineProcess(double delta)
    {
        if (!Playing) return;

        Playing = false;
        Finished?.Invoke();
    }
}

public class AudioStream : Resource
{
}

public class AudioStreamOggVorbis : AudioStream
{
}

public class AudioStreamWav : AudioStream
{
}

public class AudioStreamPolyphonic : AudioStream
{
}

public class AudioStreamRandomizer : AudioStream
{
    private readonly System.Collections.Generic.List<AudioStream> _streams = new();

    public PlaybackModeEnum PlaybackMode { get; set; }

    public float RandomPitch { get; set; } = 1;

    public void AddStream(int index, AudioStream stream, float weight = 1f) => _streams.Insert(index < 0 ? _streams.Count : index, stream);

    public void SetRandomPitch(float scale) => RandomPitch = scale;

    public enum PlaybackModeEnum : long
    {
        RandomNoRepeats = 0,
    }
}

public class AudioStreamPlayback : RefCounted
{
}

public class AudioStreamPlaybackPolyphonic : AudioStreamPlayback
{
    private static long _nextStream;

    public long PlayStream(AudioStream stream, float fromOffset = 0f, float volumeDb = 0f, float pitchScale = 1f, AudioServer.PlaybackType playbackType = AudioServer.PlaybackType.Default, StringName bus = null) => ++_nextStream;

    public void StopStream(long stream) { }
}

public class AudioEffect : Resource
{
}

public class AudioEffectFilter : AudioEffect
{
    public float CutoffHz { get; set; } = 2000;
}

public class AudioEffectLowPassFilter : AudioEffectFilter
{
}
