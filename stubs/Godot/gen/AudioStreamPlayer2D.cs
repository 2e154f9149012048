// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AudioStreamPlayer2D : Node2D
{
    public StringName Bus { get; set; }
    public float MaxDistance { get; set; }
    public float PitchScale { get; set; }
    public AudioStream Stream { get; set; }
    public AudioStreamPlayback GetStreamPlayback() => throw new NotImplementedException();
    public void Play(float fromPosition = 0f) => throw new NotImplementedException();
    public void SetBus(StringName bus) => Bus = bus;
    public void SetMaxDistance(float pixels) => MaxDistance = pixels;
    public void SetPitchScale(float pitchScale) => PitchScale = pitchScale;
    public void SetStream(AudioStream stream) => Stream = stream;
    public void Stop() => throw new NotImplementedException();
}
