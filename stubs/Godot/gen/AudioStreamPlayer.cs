// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class AudioStreamPlayer : Node
{
    public StringName Bus { get; set; }
    public AudioStream Stream { get; set; }
    public float VolumeDb { get; set; }
    public AudioStreamPlayback GetStreamPlayback() => throw new NotImplementedException();
    public void Play(float fromPosition = 0f) => throw new NotImplementedException();
    public void SetBus(StringName bus) => Bus = bus;
    public void SetStream(AudioStream stream) => Stream = stream;
    public void SetVolumeDb(float volumeDb) => VolumeDb = volumeDb;
    public void Stop() => throw new NotImplementedException();

    public new class PropertyName : Node.PropertyName
    {
        public new static readonly StringName VolumeDb = "volume_db";
    }
}
