// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AudioStreamPlaybackPolyphonic : AudioStreamPlayback
{
    public long PlayStream(AudioStream stream, float fromOffset = 0f, float volumeDb = 0f, float pitchScale = 1f, AudioServer.PlaybackType playbackType = AudioServer.PlaybackType.Default, StringName bus = null) => throw new NotImplementedException();
    public long PlayStream(AudioStream stream, float fromOffset, float volumeDb, float pitchScale) => throw new NotImplementedException();
    public void StopStream(long stream) => throw new NotImplementedException();
}
