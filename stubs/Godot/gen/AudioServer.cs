// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class AudioServer
{
    public static void AddBusEffect(int busIdx, AudioEffect effect, int atPosition = -1) => throw new NotImplementedException();
    public static int GetBusIndex(StringName busName) => throw new NotImplementedException();
    public static void SetBusEffectEnabled(int busIdx, int effectIdx, bool enabled) => throw new NotImplementedException();
    public static void SetBusLayout(AudioBusLayout busLayout) => throw new NotImplementedException();
    public static void SetBusMute(int busIdx, bool enable) => throw new NotImplementedException();
    public static void SetBusVolumeDb(int busIdx, float volumeDb) => throw new NotImplementedException();

    public enum PlaybackType : long
    {
        Default = 0,
    }
}
