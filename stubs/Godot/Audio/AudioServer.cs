// Stand-in for the Godot engine: the audio buses, held in memory (there is no sound device). The
// layout's bus names are read from its .tres file; bus 0 is always Master.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Godot;

public class AudioBusLayout : Resource
{
    internal readonly List<string> BusNames = new() { "Master" };

    /// <summary>Reads the bus/N/name entries of a Godot .tres bus layout.</summary>
    internal void Read(string file)
    {
        if (!File.Exists(file)) return;

        foreach (Match match in Regex.Matches(File.ReadAllText(file), "^bus/(\\d+)/name\\s*=\\s*&?\"([^\"]*)\"", RegexOptions.Multiline))
        {
            var index = int.Parse(match.Groups[1].Value);
            while (BusNames.Count <= index) BusNames.Add(string.Empty);
            BusNames[index] = match.Groups[2].Value;
        }
    }
}

public static class AudioServer
{
    private sealed class Bus
    {
        public string Name;
        public float VolumeDb;
        public bool Mute;
        public readonly List<(AudioEffect Effect, bool Enabled)> Effects = new();
    }

    private static readonly List<Bus> _buses = new() { new Bus { Name = "Master" } };

    public static void SetBusLayout(AudioBusLayout busLayout)
    {
        _buses.Clear();
        // Only the bus names are taken from the layout, so every bus starts at 0 dB, unmuted and
        // without effects, where Godot also applies the layout's volumes, mutes and effects.
        foreach (var name in busLayout?.BusNames ?? new List<string> { "Master" }) _buses.Add(new Bus { Name = name });
    }

    public static int GetBusIndex(StringName busName) => _buses.FindIndex(bus => bus.Name == busName);

    public static void AddBusEffect(int busIdx, AudioEffect effect, int atPosition = -1)
    {
        var effects = Get(busIdx).Effects;
        effects.Insert(atPosition < 0 ? effects.Count : atPosition, (effect, true));
    }

    public static void SetBusEffectEnabled(int busIdx, int effectIdx, bool enabled)
    {
        var effects = Get(busIdx).Effects;
        effects[effectIdx] = (effects[effectIdx].Effect, enabled);
    }

    public static void SetBusMute(int busIdx, bool enable) => Get(busIdx).Mute = enable;

    public static void SetBusVolumeDb(int busIdx, float volumeDb) => Get(busIdx).VolumeDb = volumeDb;

    /// <summary>
    /// An index out of range throws here, where Godot logs an error and leaves the buses unchanged.
    /// </summary>
    private static Bus Get(int busIdx) => busIdx >= 0 && busIdx < _buses.Count ? _buses[busIdx] : throw new System.ArgumentOutOfRangeException(nameof(busIdx), $"No audio bus {busIdx}");

    public enum PlaybackType : long
    {
        Default = 0,
    }
}
