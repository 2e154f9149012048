using Godot;

public partial class BackgroundMusic : Node
{
    /// <summary>
    /// Names the two fixed player slots so each can keep its own fade tween regardless of which one
    /// is currently playing.
    /// </summary>
    private enum StreamPlayer
    {
        One,
        Two
    }

    public enum TrackName
    {
        None,
        MainMenuTheme,
        PlayerHouseTheme,
        ForestBaseCamp,
        EasternForestTheme,
        WesternForestTheme,
        FoxDen,
        GrandBoarBattle,
        CaveTheme,
        CaveDungeonTheme,
        CaveDungeonBoss,
        MountainBaseCamp
    }

    /// <summary>
    /// In seconds; used by callers that don't pass their own fade durations.
    /// </summary>
    private const float DefaultFadeDuration = 2.0f;
    private static readonly NodePath _volumeDbNodePath = new(AudioStreamPlayer.PropertyName.VolumeDb);

    [Export] private AudioStreamPlayer _audioStreamPlayerOne = null!;
    [Export] private AudioStreamPlayer _audioStreamPlayerTwo = null!;

    /// <summary>
    /// The two players alternate roles: PlayTrack toggles _flipped after starting a cross-fade, so
    /// the player that was "next" becomes "current" and the old one is free for the following
    /// track.
    /// </summary>
    private StreamPlayer CurrentStreamPlayer => _flipped ? StreamPlayer.Two : StreamPlayer.One;
    private StreamPlayer NextStreamPlayer => _flipped ? StreamPlayer.One : StreamPlayer.Two;

    private AudioStreamPlayer CurrentAudioStreamPlayer => _flipped ? _audioStreamPlayerTwo : _audioStreamPlayerOne;
    private AudioStreamPlayer NextAudioStreamPlayer => _flipped ? _audioStreamPlayerOne : _audioStreamPlayerTwo;

    private TrackName _activeTrackName = TrackName.None;
    private bool _flipped;
    private Tween? _audioStreamPlayerOneTweener;
    private Tween? _audioStreamPlayerTwoTweener;

    public override void _Ready()
    {
        // Set the bus for the audio stream players.
        _audioStreamPlayerOne?.SetBus(General.BackgroundMusicBusName);
        // Both players must share the background music bus so volume changes on that bus affect
        // the whole cross-fade.
        _audioStreamPlayerTwo?.SetBus(General.BackgroundMusicBusName);

        Events.NewMapLoaded += OnNewMapLoaded;
    }

    /// <summary>
    /// Unsubscribes from the static event so a freed node is not called on later map loads.
    /// </summary>
    public override void _ExitTree() => Events.NewMapLoaded -= OnNewMapLoaded;

    public void PlayTrack(TrackName trackName, float fadeInDuration = DefaultFadeDuration, float fadeOutDuration = DefaultFadeDuration)
    {
        // Return early if the track is already playing.
        if (_activeTrackName == trackName) return;

        // Get the track.
        var track = GetTrack(trackName);

        // If the track is null (i.e. the track name is none), stop the current audio stream player and exit early.
        if (track is null)
        {
            // Stop the current audio stream player.
            CurrentAudioStreamPlayer?.Stop();

            // Stop the next audio stream player.
            NextAudioStreamPlayer?.Stop();

            // Update the active track name.
            _activeTrackName = TrackName.None;

            // Exit early.
            return;
        }

        // Set the next audio stream player's stream.
        NextAudioStreamPlayer?.SetStream(track);

        // Play the next audio stream player.
        NextAudioStreamPlayer?.Play();

        // Fade in the next audio stream player.
        if (NextAudioStreamPlayer is not null) FadeInTrack(NextAudioStreamPlayer, NextStreamPlayer, fadeInDuration);

        // Fade out the current audio stream player.
        if (CurrentAudioStreamPlayer is not null) FadeOutTrack(CurrentAudioStreamPlayer, CurrentStreamPlayer, fadeOutDuration);

        // Update the active track name.
        _activeTrackName = trackName;

        // Flip the flipped flag.
        _flipped = !_flipped;
    }

    public void FadeOutCurrentTrack(float fadeOutDuration = DefaultFadeDuration)
    {
        // Fading the current player does not change _activeTrackName, so a later PlayTrack with
        // the same track still returns early even if this left the music silent.
        if (CurrentAudioStreamPlayer is null) return;

        FadeOutTrack(CurrentAudioStreamPlayer, CurrentStreamPlayer, fadeOutDuration);
    }

    public void FadeInCurrentTrack(float fadeInDuration = DefaultFadeDuration)
    {
        if (CurrentAudioStreamPlayer is null) return;

        FadeInTrack(CurrentAudioStreamPlayer, CurrentStreamPlayer, fadeInDuration);
    }

    private void FadeInTrack(AudioStreamPlayer audioStreamPlayer, StreamPlayer targetStreamPlayer, float fadeInDuration = DefaultFadeDuration)
    {
        // Store the current tween.
        var currentTween = targetStreamPlayer == StreamPlayer.One ? _audioStreamPlayerOneTweener : _audioStreamPlayerTwoTweener;

        // Kill the current tween.
        currentTween?.Kill();

        // If the fade in duration is 0, set the volume db to 0 and exit early (i.e. there is no need to tween the volume db).
        if (fadeInDuration <= 0f)
        {
            // A zero or negative duration snaps straight to full volume instead of creating a
            // tween with no length.
            audioStreamPlayer.SetVolumeDb(0f);

            return;
        }

        // Create a new tween.
        var newTween = CreateTween();

        // Tween the volume db to 0 (i.e. full volume).
        newTween.TweenProperty(audioStreamPlayer, _volumeDbNodePath, 0, fadeInDuration);

        // Store the new tween based on the stream player.
        if (targetStreamPlayer == StreamPlayer.One) _audioStreamPlayerOneTweener = newTween;
        else _audioStreamPlayerTwoTweener = newTween;
    }

    private void FadeOutTrack(AudioStreamPlayer audioStreamPlayer, StreamPlayer targetStreamPlayer, float fadeOutDuration)
    {
        // Store the current tween.
        var currentTween = targetStreamPlayer == StreamPlayer.One ? _audioStreamPlayerOneTweener : _audioStreamPlayerTwoTweener;

        // Kill the current tween.
        currentTween?.Kill();

        // If the fade out duration is 0, set the volume db to -80 and exit early (i.e. there is no need to tween the volume db).
        if (fadeOutDuration <= 0f)
        {
            // -80 dB is the silence floor used by every fade-out; the player keeps running at that
            // level and is only stopped when PlayTrack receives a track with no stream.
            audioStreamPlayer.SetVolumeDb(-80f);

            return;
        }

        // Create a new tween.
        var newTween = CreateTween();

        // Tween the volume db to -80 (i.e. silence).
        newTween.TweenProperty(audioStreamPlayer, _volumeDbNodePath, -80, fadeOutDuration);

        // Store the new tween based on the stream player.
        if (targetStreamPlayer == StreamPlayer.One) _audioStreamPlayerOneTweener = newTween;
        else _audioStreamPlayerTwoTweener = newTween;
    }

    /// <summary>
    /// Every name outside the listed cases, including None, yields null, which PlayTrack treats as
    /// a request to stop both players.
    /// </summary>
    private static AudioStreamOggVorbis? GetTrack(TrackName trackName) => trackName switch
    {
        TrackName.MainMenuTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/main_menu/main_menu_theme.ogg"),
        TrackName.PlayerHouseTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/player_house/player_house_theme.ogg"),
        TrackName.ForestBaseCamp => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/forest/forest_base_camp.ogg"),
        TrackName.EasternForestTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/forest/eastern_forest_theme.ogg"),
        TrackName.WesternForestTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/forest/western_forest_theme.ogg"),
        TrackName.FoxDen => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/forest/fox_den.ogg"),
        TrackName.GrandBoarBattle => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/forest/grand_boar_battle.ogg"),
        TrackName.CaveTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/cave/cave_theme.ogg"),
        TrackName.CaveDungeonTheme => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/cave/cave_dungeon_theme.ogg"),
        TrackName.CaveDungeonBoss => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/cave/cave_dungeon_boss.ogg"),
        TrackName.MountainBaseCamp => ResourceLoader.Load<AudioStreamOggVorbis>("res://assets/audio/music/mountain/mountain_base_camp.ogg"),
        _ => null
    };

    /// <summary>
    /// Map changes fade the new track in over 2 seconds and the old one out over 5, so both overlap
    /// audibly for the first 2 seconds.
    /// </summary>
    private void OnNewMapLoaded(Map map) => PlayTrack(GetTrackNameByMapIdentifier(map.MapIdentifier), 2f, 5f);

    /// <summary>
    /// Maps with no listed case fall back to the forest base camp track rather than to None, so
    /// loading such a map never silences the music.
    /// </summary>
    private static TrackName GetTrackNameByMapIdentifier(MapIdentifier mapIdentifier) => mapIdentifier switch
    {
        MapIdentifier.PlayerHouse => TrackName.PlayerHouseTheme,
        
        MapIdentifier.AnUnfamiliarPlace or MapIdentifier.ForestBaseCamp => TrackName.ForestBaseCamp,
        
        MapIdentifier.EasternEntrance1 or MapIdentifier.EasternEntrance2 or MapIdentifier.EasternForest1 or MapIdentifier.EasternForest2 or MapIdentifier.EasternForest3 or MapIdentifier.EasternForest4 or MapIdentifier.EasternCaveEntrance or MapIdentifier.ToadPond => TrackName.EasternForestTheme,
        
        MapIdentifier.FoxDen => TrackName.FoxDen,
        
        MapIdentifier.WesternEntrance1 or MapIdentifier.WesternForest1 or MapIdentifier.WesternForest2 or MapIdentifier.WesternCaveEntrance or MapIdentifier.BoarBeach or MapIdentifier.HiddenSapForest => TrackName.WesternForestTheme,

        MapIdentifier.WesternForest3 => TrackName.GrandBoarBattle,

        MapIdentifier.CaveInterior1 or MapIdentifier.CaveInterior2 or MapIdentifier.DeepCaveInterior1 or MapIdentifier.DeepCaveInterior2 or MapIdentifier.DeepCaveHideout or MapIdentifier.ColdCaveInterior => TrackName.CaveTheme,

        MapIdentifier.CaveMineEntrance or MapIdentifier.CaveMine1 or MapIdentifier.CaveMine2 or MapIdentifier.CaveMine3 => TrackName.CaveDungeonTheme,
        
        MapIdentifier.CaveMine4 => TrackName.CaveDungeonBoss,
        
        MapIdentifier.ColdCaveExterior or MapIdentifier.SnowyCliff1 or MapIdentifier.SnowyCliff2 or MapIdentifier.SnowyCliff3 or MapIdentifier.IcyPath1 or MapIdentifier.IcyPath2 or MapIdentifier.IcyPath3 or MapIdentifier.MountainBaseCamp => TrackName.MountainBaseCamp,
        
        _ => TrackName.ForestBaseCamp
    };
}
