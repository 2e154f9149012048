/*
 * Global is a Godot node that sets up the client at startup. When General.IsDevelopment is set it
 * starts a garbage collector monitor and validates content data, asking the tree to quit if
 * validation fails. It then sets the viewport cull mask, subscribes to the static Events,
 * configures the audio buses and applies the saved user settings without writing them back. It
 * also picks a content scale factor from the window width. Most setters apply a change to the
 * engine or raise an event, then persist it through Settings when asked to. The event handlers
 * save UI layout and bar slots, toggle a low-pass muffle on death and respawn, and record the
 * selected character in static properties.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MemoryPack;

public partial class Global : Node
{
    /// <summary>
    /// Underlying values follow declaration order, from 0 for WorldLighting to 4 for
    /// SceneController, so reordering the members changes any integer use of them.
    /// </summary>
    public enum CanvasLayerIndex
    {
        WorldLighting,
        Minimap,
        Cutscenes,
        UserInterface,
        SceneController
    }

    public enum ClientVersionCheckResponse
    {
        OutdatedClient,
        ServerOffline,
        UpToDate
    }

    /// <summary>
    /// Buckets of window width chosen by GetScreenSizeCategory; each bucket maps to one content
    /// scale factor in GetCustomScaleFactor.
    /// </summary>
    private enum ScreenSizeCategory
    {
        Small,
        Medium,
        Large
    }

    /// <summary>
    /// Also used by ConfigureAudio as the low-pass filter cutoff in hertz, so changing it alters
    /// both meanings at once.
    /// </summary>
    public const float SoundEffectMaxDistance = 500f;
    public const string DorvedorWebsiteUrl = "https://game.example";
    public const string PremiumCurrencyPurchaseUrl = "https://buy.stripe.com/PAYMENT_LINK_ID";
    public const string CommunityServerUrl = "https://discord.gg/INVITE_CODE";

    /// <summary>
    /// Subtracted from the stored user volume before it reaches the bus, while Settings keeps the
    /// unreduced value. For example, a saved music volume of 0 dB plays at -11 dB and ambient at -5
    /// dB.
    /// </summary>
    private const float BackgroundMusicVolumeReductionDb = 11f;
    private const float AmbientSoundsVolumeReductionDb = 5f;
    /// <summary>
    /// Both cutoffs are exclusive upper bounds on width. A width of 1439 is Small, 1440 to 2399 is
    /// Medium, and 2400 or more is Large.
    /// </summary>
    private const int SmallScreenCutoff = 1440;
    private const int MediumScreenCutoff = 2400;

    public static readonly Color Transparent = new(4294967167);

    /// <summary>
    /// Starts null, so the first OnViewportSizeChanged call never matches it and always applies a
    /// scale factor.
    /// </summary>
    private ScreenSizeCategory? _screenSizeCategory;
    /// <summary>
    /// Only while one of these scenes is active does this node call Quit itself when a window close
    /// request arrives.
    /// </summary>
    private static readonly List<Scene> _closableScenes = [
        Scene.MainMenu,
        Scene.CharacterCreation,
        Scene.CharacterSelection
    ];

    /// <summary>
    /// Static session state that any code can read without a node reference; nothing in this class
    /// assigns these four fields.
    /// </summary>
    public static string AccountId;
    public static string AuthorizationToken;
    public static AccountRole? Role;
    public static bool SessionExpired;

    /// <summary>
    /// Assigned only by OnCharacterSelected and OnPlayerNameChanged below, from the string carried
    /// by each event.
    /// </summary>
    public static StringName CharacterId { get; private set; }
    public static StringName CharacterName { get; private set; }
    /// <summary>
    /// False when Role is null, because comparing a null nullable enum with a value gives false.
    /// </summary>
    public static bool IsAdmin => Role == AccountRole.Admin;

    public override void _Ready()
    {
        // The rest of _Ready still runs after Quit is requested, because there is no return after
        // it.
        if (General.IsDevelopment)
        {
            GarbageCollectorMonitor garbageCollectorMonitor = new();
            garbageCollectorMonitor.Initialize();
            bool dataIsValid = ContentValidator.ValidateData();
            if (!dataIsValid)
            {
                GetTree().Quit();
            }
        }

        Window window = GetWindow();
        Viewport viewport = window.GetViewport();
        // Mask 3 sets bits 0 and 1, so this viewport draws canvas items on visibility layers 1 and
        // 2 only.
        viewport.SetCanvasCullMask(3u);

        // Each subscription here has a matching removal in _ExitTree; adding an event here needs
        // the removal added there too.
        Events.CharacterSelected += OnCharacterSelected;
        Events.ItemBarSlotUpdated += OnItemBarSlotUpdated;
        Events.MinimapUpdated += OnMinimapUpdated;
        Events.PlayerDied += OnPlayerDied;
        Events.PlayerNameChanged += OnPlayerNameChanged;
        Events.PlayerRespawned += OnPlayerRespawned;
        Events.QuestTrackerUpdated += OnQuestTrackerUpdated;
        Events.SpellBarSlotUpdated += OnSpellBarSlotUpdated;

        // The layout must be loaded before LoadSettings, because the volume and mute setters look
        // up buses by name in the active layout.
        ConfigureAudio();
        LoadSettings();

        // Subscribes first and then calls the handler once, so the initial window size gets a
        // scale factor and, when windowed, a saved resolution.
        viewport.SizeChanged += OnViewportSizeChanged;
        OnViewportSizeChanged();
    }

    public override void _ExitTree()
    {
        Events.CharacterSelected -= OnCharacterSelected;
        Events.ItemBarSlotUpdated -= OnItemBarSlotUpdated;
        Events.MinimapUpdated -= OnMinimapUpdated;
        Events.PlayerDied -= OnPlayerDied;
        Events.PlayerNameChanged -= OnPlayerNameChanged;
        Events.PlayerRespawned -= OnPlayerRespawned;
        Events.QuestTrackerUpdated -= OnQuestTrackerUpdated;
        Events.SpellBarSlotUpdated -= OnSpellBarSlotUpdated;
    }

    public override void _Notification(int what)
    {
        // Nodes.SceneController is checked for null so a close request before the scene controller
        // exists does not throw.
        if (what == NotificationWMCloseRequest && Nodes.SceneController != null)
        {
            if (_closableScenes.Contains(Nodes.SceneController.ActiveScene))
            {
                GetTree().Quit();
            }
        }
    }

    /// <summary>
    /// A size larger than the usable screen area in either dimension is ignored, and nothing is
    /// saved. Otherwise the window is centered from the usable rect's size only: with 1920x1040
    /// usable and 1280x720 requested, the position is (320, 160).
    /// </summary>
    public static void SetResolution(Vector2I resolution, bool save = true)
    {
        Rect2I usableRect = DisplayServer.ScreenGetUsableRect();
        if (resolution.X > usableRect.Size.X || resolution.Y > usableRect.Size.Y)
        {
            return;
        }

        DisplayServer.WindowSetSize(resolution);
        DisplayServer.WindowSetPosition(new Vector2I((usableRect.Size.X - resolution.X) / 2, (usableRect.Size.Y - resolution.Y) / 2));

        if (save)
        {
            Settings.SaveResolution(resolution);
        }
    }

    /// <summary>
    /// Passing false switches to plain Windowed mode; true uses exclusive fullscreen, not
    /// borderless windowed.
    /// </summary>
    public static void SetFullscreen(bool isFullscreen = true, bool save = true)
    {
        DisplayServer.WindowSetMode(isFullscreen ? DisplayServer.WindowMode.ExclusiveFullscreen : DisplayServer.WindowMode.Windowed);
        if (save)
        {
            Settings.SaveFullscreen(isFullscreen);
        }
    }

    public static void SetVSyncMode(DisplayServer.VSyncMode vSyncMode, bool save = true)
    {
        DisplayServer.WindowSetVsyncMode(vSyncMode);
        if (save)
        {
            Settings.SaveVSyncMode(vSyncMode);
        }
    }

    /// <summary>
    /// Changes nothing in the engine itself; listeners to the camera smoothing event apply the
    /// value.
    /// </summary>
    public static void SetCameraSmoothing(float smoothing, bool save = true)
    {
        Events.InvokeCameraSmoothingChanged(smoothing);
        if (save)
        {
            Settings.SaveCameraSmoothing(smoothing);
        }
    }

    /// <summary>
    /// Godot treats a max FPS of 0 as uncapped.
    /// </summary>
    public static void SetMaxFps(int maxFps, bool save = true)
    {
        Engine.SetMaxFps(maxFps);
        if (save)
        {
            Settings.SaveMaxFps(maxFps);
        }
    }

    /// <summary>
    /// Unlike most setters here, save has no default, so callers must decide about persistence.
    /// </summary>
    public static void SetPartyBannerColor(PartyBanner.BannerColor color, bool save)
    {
        Events.InvokePartyBannerColorChanged(color);
        if (save)
        {
            Settings.SavePartyBannerColor(color);
        }
    }

    public static void SetPartyBannerIcon(PartyBanner.BannerIcon icon, bool save)
    {
        Events.InvokePartyBannerIconChanged(icon);
        if (save)
        {
            Settings.SavePartyBannerIcon(icon);
        }
    }

    /// <summary>
    /// Builds a display label from the event's text with the " (Physical)" suffix removed. A
    /// maxCharacters of 0 or less disables truncation. Otherwise the ellipsis is appended past the
    /// limit, so "Ctrl+Shift+A" with 5 gives "Ctrl+…", six characters.
    /// </summary>
    public static string EventToLabel(InputEvent inputEvent, int maxCharacters = 0)
    {
        string label = inputEvent.AsText().TrimSuffix(" (Physical)");
        if (maxCharacters > 0 && label.Length > maxCharacters)
        {
            return label[..maxCharacters] + "…";
        }

        return label;
    }

    /// <summary>
    /// Returns null when no Player node exists at NodePaths.Player, for example before the game
    /// world is loaded.
    /// </summary>
    public Player GetPlayer()
    {
        return GetNodeOrNull<Player>(NodePaths.Player);
    }

    public void SetDisplayMargin(int margin, bool save = true)
    {
        Events.InvokeDisplayMarginChanged(margin);
        if (save)
        {
            Settings.SaveInterfaceMargin(margin);
        }
    }

    /// <summary>
    /// Always persists; there is no save flag, so LoadSettings cannot call this without writing.
    /// </summary>
    public void InvertPlayerBars(bool inverted)
    {
        Events.InvokePlayerBarsInverted(inverted);
        Settings.SavePlayerBarsInverted(inverted);
    }

    /// <summary>
    /// Always persists the value, as InvertPlayerBars does.
    /// </summary>
    public void SetChatCensored(bool censored)
    {
        Events.InvokeChatCensored(censored);
        Settings.SaveChatCensored(censored);
    }

    public void SetEnemyLifeVisible(bool visible, bool save = true)
    {
        Events.InvokeEnemyLifeVisibleChanged(visible);
        if (save)
        {
            Settings.SaveEnemyLifeVisible(visible);
        }
    }

    public void SetEnemyNamesVisible(bool visible, bool save = true)
    {
        Events.InvokeEnemyNamesVisibleChanged(visible);
        if (save)
        {
            Settings.SaveEnemyNamesVisible(visible);
        }
    }

    public void SetCharacterPitch(double value, bool save)
    {
        Events.InvokeCharacterPitchChanged(value);
        if (save)
        {
            Settings.SaveCharacterPitch(value);
        }
    }

    /// <summary>
    /// One filter instance is added to both the music and ambient buses and then disabled.
    /// SetBackgroundAudioMuffled toggles effect index 0, which is this filter only if the loaded
    /// layout gives these buses no effects of their own. The sound effects bus gets no filter.
    /// </summary>
    private static void ConfigureAudio()
    {
        AudioBusLayout busLayout = ResourceLoader.Load<AudioBusLayout>("res://bus_layout.tres", null, ResourceLoader.CacheMode.Reuse);
        AudioServer.SetBusLayout(busLayout);

        AudioEffectLowPassFilter lowPassFilter = new()
        {
            CutoffHz = SoundEffectMaxDistance
        };

        int musicBusIndex = AudioServer.GetBusIndex(General.BackgroundMusicBusName);
        AudioServer.AddBusEffect(musicBusIndex, lowPassFilter);
        AudioServer.SetBusEffectEnabled(musicBusIndex, 0, false);

        int ambientBusIndex = AudioServer.GetBusIndex(General.AmbientSoundsBusName);
        AudioServer.AddBusEffect(ambientBusIndex, lowPassFilter);
        AudioServer.SetBusEffectEnabled(ambientBusIndex, 0, false);
    }

    /// <summary>
    /// Six textures cover all the listed cursor shapes, and shapes without dedicated art reuse the
    /// default arrow. Only the crosshair and I-beam get a centered hotspot, e.g. (16, 16) for a
    /// 32x32 texture; the others use the default top-left hotspot.
    /// </summary>
    public static void SetMouseCursorSize(Settings.MouseCursorSize size, bool save = true)
    {
        CompressedTexture2D defaultCursor = GetCursorDefault(size);
        CompressedTexture2D interactCursor = GetCursorInteract(size);
        CompressedTexture2D crosshairCursor = GetCursorCrosshair(size);
        CompressedTexture2D forbiddenCursor = GetCursorForbidden(size);
        CompressedTexture2D ibeamCursor = GetCursorIbeam(size);
        CompressedTexture2D spiritCursor = GetCursorSpirit(size);

        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Arrow);
        Input.SetCustomMouseCursor(interactCursor, Input.CursorShape.PointingHand);
        Input.SetCustomMouseCursor(crosshairCursor, Input.CursorShape.Cross, new Vector2(crosshairCursor.GetWidth() / 2f, crosshairCursor.GetHeight() / 2f));
        Input.SetCustomMouseCursor(ibeamCursor, Input.CursorShape.Ibeam, new Vector2(ibeamCursor.GetWidth() / 2f, ibeamCursor.GetHeight() / 2f));
        Input.SetCustomMouseCursor(forbiddenCursor, Input.CursorShape.Forbidden);
        Input.SetCustomMouseCursor(spiritCursor, Input.CursorShape.CanDrop);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Wait);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Busy);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Drag);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Vsize);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Hsize);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Bdiagsize);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Fdiagsize);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Move);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Vsplit);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Hsplit);
        Input.SetCustomMouseCursor(defaultCursor, Input.CursorShape.Help);

        if (save)
        {
            Settings.SaveMouseCursorSize(size);
        }
    }

    /// <summary>
    /// Each cursor getter follows this pattern: Small and Large have their own files, and any other
    /// value, Medium included, falls through to the medium texture. Cache reuse means repeated
    /// calls share one loaded resource.
    /// </summary>
    private static CompressedTexture2D GetCursorDefault(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_default_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_default_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_default_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    private static CompressedTexture2D GetCursorInteract(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_interact_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_interact_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_interact_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    private static CompressedTexture2D GetCursorCrosshair(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_crosshair_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_crosshair_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_crosshair_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    private static CompressedTexture2D GetCursorForbidden(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_forbidden_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_forbidden_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_forbidden_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    private static CompressedTexture2D GetCursorIbeam(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_ibeam_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_ibeam_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_ibeam_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    /// <summary>
    /// This texture is assigned to the CanDrop shape in SetMouseCursorSize.
    /// </summary>
    private static CompressedTexture2D GetCursorSpirit(Settings.MouseCursorSize size)
    {
        return size switch
        {
            Settings.MouseCursorSize.Small => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_spirit_small.png", null, ResourceLoader.CacheMode.Reuse),
            Settings.MouseCursorSize.Large => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_spirit_large.png", null, ResourceLoader.CacheMode.Reuse),
            _ => ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/cursor/cursor_spirit_medium.png", null, ResourceLoader.CacheMode.Reuse),
        };
    }

    /// <summary>
    /// Every setter is called with save false, so applying stored values does not rewrite the
    /// settings file. Camera smoothing, party banner, enemy visibility, chat censoring and player
    /// bar inversion are not applied here.
    /// </summary>
    private void LoadSettings()
    {
        UserSettings userSettings = Settings.LoadSettings();

        SetCharacterPitch(userSettings.CharacterPitch, false);
        SetDisplayMargin(userSettings.InterfaceMargin, false);
        SetResolution(userSettings.Resolution, false);
        SetFullscreen(userSettings.IsFullscreen, false);
        SetAmbientSoundsVolume(userSettings.AmbientSoundsVolume, false);
        SetBackgroundMusicVolume(userSettings.MusicVolume, false);
        SetSoundEffectsVolume(userSettings.SoundEffectsVolume, false);
        SetAmbientSoundsMuted(userSettings.AmbientSoundsMuted, false);
        SetBackgroundMusicMuted(userSettings.MusicMuted, false);
        SetSoundEffectsMuted(userSettings.SoundEffectsMuted, false);
        SetVSyncMode(userSettings.VSyncMode, false);
        SetMaxFps(userSettings.MaxFps, false);
        SetMouseCursorSize(userSettings.MouseCursorSize, false);
    }

    /// <summary>
    /// Toggles effect index 0 on both buses, the low-pass filter that ConfigureAudio added and left
    /// disabled.
    /// </summary>
    private static void SetBackgroundAudioMuffled(bool enabled)
    {
        AudioServer.SetBusEffectEnabled(AudioServer.GetBusIndex(General.BackgroundMusicBusName), 0, enabled);
        AudioServer.SetBusEffectEnabled(AudioServer.GetBusIndex(General.AmbientSoundsBusName), 0, enabled);
    }

    public static void SetBackgroundMusicMuted(bool muted, bool save)
    {
        AudioServer.SetBusMute(AudioServer.GetBusIndex(General.BackgroundMusicBusName), muted);
        if (save)
        {
            Settings.SaveBackgroundMusicMuted(muted);
        }
    }

    /// <summary>
    /// Only the unreduced value is saved, so reloading it does not stack the reduction. A saved -3
    /// dB always plays at -14 dB.
    /// </summary>
    public static void SetBackgroundMusicVolume(double volumeDb, bool save)
    {
        AudioServer.SetBusVolumeDb(AudioServer.GetBusIndex(General.BackgroundMusicBusName), (float)volumeDb - BackgroundMusicVolumeReductionDb);
        if (save)
        {
            Settings.SaveBackgroundMusicVolume(volumeDb);
        }
    }

    public static void SetAmbientSoundsMuted(bool muted, bool save)
    {
        AudioServer.SetBusMute(AudioServer.GetBusIndex(General.AmbientSoundsBusName), muted);
        if (save)
        {
            Settings.SaveAmbientSoundsMuted(muted);
        }
    }

    /// <summary>
    /// Same scheme as music, with a 5 dB reduction: a saved -3 dB plays at -8 dB.
    /// </summary>
    public static void SetAmbientSoundsVolume(double volumeDb, bool save)
    {
        AudioServer.SetBusVolumeDb(AudioServer.GetBusIndex(General.AmbientSoundsBusName), (float)volumeDb - AmbientSoundsVolumeReductionDb);
        if (save)
        {
            Settings.SaveAmbientSoundsVolume(volumeDb);
        }
    }

    public static void SetSoundEffectsMuted(bool muted, bool save)
    {
        AudioServer.SetBusMute(AudioServer.GetBusIndex(General.SoundEffectsBusName), muted);
        if (save)
        {
            Settings.SaveSoundEffectsMuted(muted);
        }
    }

    /// <summary>
    /// Applied unchanged, with no reduction, unlike the music and ambient buses.
    /// </summary>
    public static void SetSoundEffectsVolume(double volumeDb, bool save)
    {
        AudioServer.SetBusVolumeDb(AudioServer.GetBusIndex(General.SoundEffectsBusName), (float)volumeDb);
        if (save)
        {
            Settings.SaveSoundEffectsVolume(volumeDb);
        }
    }

    /// <summary>
    /// Death muffles music and ambient sound; respawn removes the muffle. Sound effects stay
    /// unfiltered throughout.
    /// </summary>
    private static void OnPlayerDied() => SetBackgroundAudioMuffled(true);
    private static void OnPlayerNameChanged(string characterName) => CharacterName = characterName;
    private static void OnPlayerRespawned() => SetBackgroundAudioMuffled(false);
    private static void OnCharacterSelected(string characterId) => CharacterId = characterId;

    /// <summary>
    /// The event's save flag decides whether anything is written; with false this handler does
    /// nothing.
    /// </summary>
    private static void OnItemBarSlotUpdated(int index, Item item, bool save)
    {
        if (!save)
        {
            return;
        }
        
        Settings.SaveItemBarSlot(index, item);
    }

    /// <summary>
    /// Saves on every minimap update, with no save flag to skip persistence.
    /// </summary>
    private static void OnMinimapUpdated(bool minimapVisible, Vector2 minimapPosition)
    {
        Settings.SaveMinimap(minimapVisible, minimapPosition);
    }

    /// <summary>
    /// Also saves unconditionally, passing the tracked quest set and the nullable party flag
    /// straight to Settings.
    /// </summary>
    private static void OnQuestTrackerUpdated(bool questTrackerVisible, Vector2 questTrackerPosition, HashSet<QuestIdentifier> questIdentifiers, bool? partyQuestTracked)
    {
        Settings.SaveQuestTracker(questTrackerVisible, questTrackerPosition, questIdentifiers, partyQuestTracked);
    }

    /// <summary>
    /// Same rule as item bar slots: nothing is written when save is false.
    /// </summary>
    private static void OnSpellBarSlotUpdated(int index, SpellIdentifier spellIdentifier, bool save)
    {
        if (!save)
        {
            return;
        }

        Settings.SaveSpellBarSlot(index, spellIdentifier);
    }

    /// <summary>
    /// Only the width decides the category; height is ignored.
    /// </summary>
    private static ScreenSizeCategory GetScreenSizeCategory(Vector2I resolution)
    {
        if (resolution.X < SmallScreenCutoff)
        {
            return ScreenSizeCategory.Small;
        }
        else if (resolution.X < MediumScreenCutoff)
        {
            return ScreenSizeCategory.Medium;
        }

        return ScreenSizeCategory.Large;
    }

    /// <summary>
    /// The default arm can only match values outside the three declared members and falls back to
    /// the unscaled factor.
    /// </summary>
    private static float GetCustomScaleFactor(ScreenSizeCategory category)
    {
        return category switch
        {
            ScreenSizeCategory.Small => 0.5f,
            ScreenSizeCategory.Medium => 1f,
            ScreenSizeCategory.Large => 1.5f,
            _ => 1f
        };
    }

    /// <summary>
    /// The scale factor is only reapplied when the category changes. Resizing from 1600 to 2000
    /// wide stays Medium and makes no call, while 2000 to 2500 switches to Large and sets 1.5.
    /// </summary>
    private void OnViewportSizeChanged()
    {
        Vector2I newResolution = DisplayServer.WindowGetSize();
        ScreenSizeCategory resolutionCategory = GetScreenSizeCategory(newResolution);
        if (resolutionCategory != _screenSizeCategory)
        {
            _screenSizeCategory = resolutionCategory;
            Window window = GetWindow();
            window.SetContentScaleFactor(GetCustomScaleFactor(resolutionCategory));
        }

        // Runs on every size change, including the first call from _Ready, so the saved resolution
        // follows the current window size while the window is in windowed mode.
        if (DisplayServer.WindowGetMode() == DisplayServer.WindowMode.Windowed)
        {
            Settings.SaveResolution(newResolution);
        }
    }
}
