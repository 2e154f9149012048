using Godot;


/// <summary>
/// Handles the ambient audio for a given map.
/// </summary>
public partial class AmbientAudioPlayer : AudioStreamPlayer
{
    // The region identifier.
    private RegionIdentifier _regionIdentifier;


    /// <summary>
    /// The bus is set at construction so every later Play uses the ambient bus.
    /// </summary>
    public AmbientAudioPlayer()
    {
        // Use the ambient audio bus.
        SetBus(General.AmbientSoundsBusName);
    }

    /// <summary>
    /// Attempts to play the ambient audio of the map's region if it exists.
    /// </summary>
    /// <param name="mapIdentifier">The unique map identifier.</param>
    /// <param name="force">If <see langword="true"/>, the ambient audio will be updated regardless of new identifier.
    /// Default is <see langword="false"/>.</param>
    public void PlayMapAmbience(MapIdentifier mapIdentifier, bool force = false)
    {
        var regionIdentifier = MapData.GetRegionIdentifierByMapIdentifier(mapIdentifier);

        // If the region identifier is the same as the one being played, don't replace the track.
        if (!force && regionIdentifier == _regionIdentifier) return;

        // Stored even for regions with no track, so repeated calls for that region return early
        // instead of calling Stop again.
        _regionIdentifier = regionIdentifier;
        // CacheMode.Reuse returns an already loaded stream instead of reading the file again.
        var audioStream = regionIdentifier switch
        {
            RegionIdentifier.Forest => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/ambient/forest_ambience.ogg", cacheMode: ResourceLoader.CacheMode.Reuse),
            RegionIdentifier.Cave => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/ambient/cave_ambience.ogg", cacheMode: ResourceLoader.CacheMode.Reuse),
            _ => null
        };

        // A region without a track silences the previous region's ambience rather than letting it
        // continue.
        if (audioStream is null)
        {
            Stop();
        }
        else
        {
            Stream = audioStream;
            Play();
        }
    }

    /// <summary>
    /// Plays an ambient audio specific to the provided cutscene.
    /// </summary>
    /// <param name="cutscene">The cutscene to play the ambient audio for.</param>
    public void PlayCutsceneTrack(Cutscene cutscene)
    {
        // An unlisted cutscene keeps the current stream, and Play below restarts it from the
        // beginning.
        var audio = cutscene switch
        {
            Cutscene.GameWorldEntry => ResourceLoader.Load<AudioStreamWav>("res://assets/audio/ambient/cutscenes/game_world_entry.wav", cacheMode: ResourceLoader.CacheMode.Reuse),
            Cutscene.ForestGuideIntroduction => ResourceLoader.Load<AudioStreamWav>("res://assets/audio/ambient/cutscenes/forest_guide_introduction.wav", cacheMode: ResourceLoader.CacheMode.Reuse),
            _ => Stream
        };

        Stream = audio;
        Play();
    }
}
