// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AudioStreamRandomizer : AudioStream
{
    public AudioStreamRandomizer.PlaybackModeEnum PlaybackMode { get; set; }
    public float RandomPitch { get; set; }
    public void AddStream(int index, AudioStream stream, float weight = 1f) => throw new NotImplementedException();
    public void SetRandomPitch(float scale) => RandomPitch = scale;

    public enum PlaybackModeEnum : long
    {
        RandomNoRepeats = 0,
    }
}
