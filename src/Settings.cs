using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using ProjectSettings = Godot.ProjectSettings;

/// <summary>
/// One ConfigFile is shared by every method and holds the whole settings file in memory. Each Save
/// method writes the entire file to disk, not just the changed key. Getters read only this
/// in-memory copy, so they return their defaults until LoadSettings has filled it.
/// </summary>
public static class Settings
{
	#region Constants

	/// <summary>
	/// Volume runs from -24 dB to 0 dB in 1.5 dB steps, which gives 16 steps and 17 levels.
	/// </summary>
	public const double MaxVolumeDb = 0.0;
	public const double MinVolumeDb = -24.0;
	public const double VolumeStepDb = 1.5;
	/// <summary>
	/// Pitch scale runs from 0.8 to 1.2 in 0.05 steps, which gives 8 steps and 9 values around the
	/// default of 1.0.
	/// </summary>
	public const double MinPitchScale = 0.8;
	public const double MaxPitchScale = 1.2;
	public const double PitchScaleStep = 0.05;
	public const double DefaultMusicVolumeDb = -4.0;
	public const double DefaultSoundEffectVolumeDb = -4.0;
	public const double DefaultAmbientSoundsVolumeDb = -4.0;
	public const int DefaultMaxFps = 120;
	public const DisplayServer.VSyncMode DefaultVSyncMode = DisplayServer.VSyncMode.Adaptive;
	public const double DefaultPitchScale = 1.0;
	public const int MaxFpsStep = 2;
	public const float MaxCameraSmoothing = 8.0f;
	public const int DefaultInterfaceMargin = 8;
	public const float DefaultCameraSmoothing = 80.0f;
	public const bool DefaultPlayerBarsInverted = false;
	public const bool DefaultCensorChat = true;
	public const bool DefaultShowEnemyNames = false;
	public const bool DefaultShowEnemyLife = true;
	public const int DefaultMouseCursorSize = (int)MouseCursorSize.Medium;
	/// <summary>
	/// This is the int value of a PartyBanner.BannerColor member, the same form
	/// SavePartyBannerColor stores.
	/// </summary>
	public const int DefaultPartyBannerColor = 0;
	/// <summary>
	/// This is the int value of a PartyBanner.BannerIcon member, the same form SavePartyBannerIcon
	/// stores.
	/// </summary>
	public const int DefaultPartyBannerIcon = 6;
	
	private const string SettingsConfigPath = "user://settings.cfg";
	private const string EmailKey = "email";
	
	private const string AccountSettingsSection = "account";
	private const string AudioSettingsSection = "audio";
	private const string GraphicsSettingsSection = "graphics";
	private const string CutsceneSettingsSectionBase = "cutscenes_";
	private const string KeyBindingSettingsSectionBase = "key_bindings_";
	private const string ItemBarSettingsSectionBase = "item_bar_";
	private const string SpellBarSettingsSectionBase = "spell_bar_";
	private const string GameWorldSettingsSectionBase = "game_world_";
	
	public const string BackgroundMusicMutedKey = "background_music_muted";
	public const string BackgroundMusicVolumeKey = "background_music_volume";
	public const string AmbientSoundsMutedKey = "ambient_sounds_muted";
	public const string AmbientSoundsVolumeKey = "ambient_sounds_volume";
	public const string SoundEffectsMutedKey = "sound_effects_muted";
	public const string SoundEffectsVolumeKey = "sound_effects_volume";
	public const string CharacterPitchKey = "character_pitch";
	public const string ChatBoxSizeKey = "chat_box_size";
	public const string MinimapVisibleKey = "minimap_visible";
	public const string MinimapPositionKey = "minimap_position";
	public const string QuestTrackerVisibleKey = "quest_tracker_visible";
	public const string QuestTrackerPositionKey = "quest_tracker_position";
	public const string QuestTrackerPartyQuestTrackedKey = "quest_tracker_party_quest_tracked";
	public const string MaxFpsKey = "max_fps";
	public const string MouseCursorSizeKey = "mouse_cursor_size";
	public const string VSyncModeKey = "vsync_mode";
	public const string InterfaceMarginKey = "interface_margin";
	public const string CameraSmoothingKey = "camera_smoothing";
	public const string PlayerBarsInvertedKey = "player_bars_inverted";
	public const string CensorChatKey = "censor_chat";
	public const string EnemyNamesVisibleKey = "enemy_names_visible";
	public const string EnemyLifeVisibleKey = "enemy_life_visible";
	public const string PartyBannerColorKey = "party_banner_color";
	public const string PartyBannerIconKey = "party_banner_icon";
	
	private const string QuestTrackerIdentifiersKey = "quest_tracker_identifiers";
	private const string FullscreenKey = "fullscreen";
	private const string ResolutionKey = "resolution";
	
	/// <summary>
	/// Every preset is 16:9, and each is a whole multiple of 960x540 (1x, 2x, 3x and 4x).
	/// SmallResolution is the default when nothing is saved.
	/// </summary>
	public readonly static Vector2I XSmallResolution = new(960, 540);
	public readonly static Vector2I SmallResolution = new(1920, 1080);
	public readonly static Vector2I MediumResolution = new(2880, 1620);
	public readonly static Vector2I LargeResolution = new(3840, 2160);
	
	private readonly static ConfigFile _settingsConfig = new();
	
	/// <summary>
	/// These are the defaults for new characters. Both MoveDown and Crouch start on the Down key.
	/// </summary>
	private readonly static Dictionary<StringName, Key> _defaultKeyBindings = new()
	{
		{ Actions.MoveLeft, Key.Left }, 
		{ Actions.MoveRight, Key.Right }, 
		{ Actions.MoveUp, Key.Up }, 
		{ Actions.MoveDown, Key.Down }, 
		{ Actions.Jump, Key.Space }, 
		{ Actions.Crouch, Key.Down }, 
		{ Actions.ItemBarSlot1, Key.Key1 }, 
		{ Actions.ItemBarSlot2, Key.Key2 }, 
		{ Actions.ItemBarSlot3, Key.Key3 }, 
		{ Actions.ItemBarSlot4, Key.Key4 }, 
		{ Actions.ItemBarSlot5, Key.Key5 }, 
		{ Actions.ItemBarSlot6, Key.Key6 }, 
		{ Actions.ItemBarSlot7, Key.Key7 }, 
		{ Actions.ItemBarSlot8, Key.Key8 }, 
		{ Actions.SpellBarSlot1, Key.Q }, 
		{ Actions.SpellBarSlot2, Key.W }, 
		{ Actions.SpellBarSlot3, Key.E }, 
		{ Actions.SpellBarSlot4, Key.R }, 
		{ Actions.SpellBarSlot5, Key.T }, 
		{ Actions.SpellBarSlot6, Key.Y }, 
		{ Actions.Exit, Key.Escape }, 
		{ Actions.ToggleBookPanel, Key.Tab }, 
		{ Actions.ToggleEquipmentPanel, Key.X }, 
		{ Actions.ToggleCosmeticsPanel, Key.C }, 
		{ Actions.ToggleCraftingPanel, Key.V }, 
		{ Actions.ToggleQuestTracker, Key.Back }, 
		{ Actions.ToggleExpressionWheel, Key.Equal }, 
		{ Actions.ToggleMinimap, Key.M }, 
		{ Actions.TogglePictureMode, Key.Period }, 
		{ Actions.FocusChat, Key.Enter }, 
		{ Actions.Interact, Key.A }, 
		{ Actions.BasicAttack, Key.Ctrl }, 
		{ Actions.Screenshot, Key.Slash }
	};
	
	#endregion

	#region Enumerations

	/// <summary>
	/// This is stored as its int value, so reordering the members changes what saved files mean.
	/// </summary>
	public enum ChatBoxSize
	{
		Small,
		Medium,
		Large
	}
	
	/// <summary>
	/// This is stored as its int value, so reordering the members changes what saved files mean.
	/// </summary>
	public enum MouseCursorSize
	{
		Small,
		Medium,
		Large
	}
	
	#endregion
    
	#region Properties

    /// <summary>
    /// These section names append Global.CharacterId and are rebuilt on every access. Each
    /// character therefore gets its own sections in the same file, and changing the character id
    /// redirects all later reads and writes.
    /// </summary>
    private static string CutsceneSettingsSection => CutsceneSettingsSectionBase + Global.CharacterId;

    private static string KeyBindingsSettingsSection => KeyBindingSettingsSectionBase + Global.CharacterId;

    private static string ItemBarSettingsSection => ItemBarSettingsSectionBase + Global.CharacterId;
    
    private static string SpellBarSettingsSection => SpellBarSettingsSectionBase + Global.CharacterId;
    
    private static string GameWorldSettingsSection => GameWorldSettingsSectionBase + Global.CharacterId;

    #endregion

    #region Public Methods
    
    /// <summary>
    /// Gets the saved account email from the ConfigFile.
    /// </summary>
    /// <returns>The saved email, or an empty string if not found.</returns>
    public static string GetSavedAccountEmail()
    {
        try
        {
            // The cast throws if a non-string value was stored under this key. It is caught and
            // treated as no saved email.
            return (string)_settingsConfig.GetValue(AccountSettingsSection, EmailKey, string.Empty);
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Saves the account email to the ConfigFile.
    /// </summary>
    /// <param name="email">The email to save.</param>
    public static void SaveAccountEmail(string email)
    {
        _settingsConfig.SetValue(AccountSettingsSection, EmailKey, email);
        _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Clears the saved account email from the ConfigFile.
    /// </summary>
    public static void ClearSavedAccountEmail()
    {
        // Skipping here avoids rewriting the file when there is nothing to erase.
        if (!_settingsConfig.HasSectionKey(AccountSettingsSection, EmailKey))
        {
            return;
        }
        
        _settingsConfig.EraseSectionKey(AccountSettingsSection, EmailKey);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Gets an audio setting value from the settings ConfigFile.
    /// </summary>
    /// <typeparam name="T">The type of value to retrieve ([bool] for mute flags, [int] or [double] for volume levels and pitch, etc.)</typeparam>
    /// <param name="key">The specific key in the [audio] section to retrieve.</param>
    /// <param name="defaultValue">The value to return if retrieval fails.</param>
    /// <returns>The audio setting value, or the default value if not found/invalid.</returns>
    public static T GetAudioSetting<[MustBeVariant] T>(string key, Variant defaultValue)
    {
        // If As<T> cannot convert the stored value, the caught exception returns the caller's
        // default instead.
        try
        {
            var value = _settingsConfig.GetValue(AudioSettingsSection, key, defaultValue);
            return value.As<T>();
        }
        catch (Exception)
        {
            return defaultValue.As<T>();
        }
    }
    
    /// <summary>
    /// Gets a graphics setting value from the settings ConfigFile.
    /// </summary>
    /// <typeparam name="T">The type of value to retrieve ([bool] for fullscreen flag, [Vector2I] for resolution, etc.)</typeparam>
    /// <param name="key">The specific key in the [graphics] section to retrieve.</param>
    /// <param name="defaultValue">The value to return if retrieval fails.</param>
    /// <returns>The graphics setting value, or the default value if not found/invalid.</returns>
    public static T GetGraphicsSetting<[MustBeVariant] T>(string key, Variant defaultValue)
    {
        try
        {
            var value = _settingsConfig.GetValue(GraphicsSettingsSection, key, defaultValue);
            return value.As<T>();
        }
        catch (Exception)
        {
            return defaultValue.As<T>();
        }
    }
    
    /// <summary>
    /// Gets a game world setting value from the settings ConfigFile.
    /// </summary>
    /// <typeparam name="T">The type of value to retrieve ([bool] for visibility flags, [Vector2] for positions, etc.)</typeparam>
    /// <param name="key">The specific key in the game world section to retrieve.</param>
    /// <param name="defaultValue">The value to return if retrieval fails.</param>
    /// <returns>The game world setting value, or the default value if not found/invalid.</returns>
    public static T GetGameWorldSetting<[MustBeVariant] T>(string key, Variant defaultValue)
    {
        try
        {
            var value = _settingsConfig.GetValue(GameWorldSettingsSection, key, defaultValue);
            return value.As<T>();
        }
        catch (Exception)
        {
            return defaultValue.As<T>();
        }
    }
    
    /// <summary>
    /// Determines whether a cutscene has been viewed.
    /// </summary>
    /// <param name="cutscene">The cutscene to check.</param>
    /// <returns>True if the cutscene was viewed, otherwise false.</returns>
    public static bool GetCutsceneViewed(Cutscene cutscene)
    {
        try
        {
            // The key is the enum member's name from ToString. Renaming a Cutscene member
            // therefore makes its viewed state read as false again.
            var value = _settingsConfig.GetValue(CutsceneSettingsSection, cutscene.ToString(), false);
            return value.As<bool>();
        }
        catch (Exception)
        {
            return false;
        }
    }
    
    /// <summary>
    /// Specifies whether the music is muted.
    /// </summary>
    /// <param name="muted">The muted flag.</param>
    public static void SaveBackgroundMusicMuted(bool muted)
    {
        _settingsConfig.SetValue(AudioSettingsSection, BackgroundMusicMutedKey, muted);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the volume of the music.
    /// </summary>
    /// <param name="volume">The volume level in decibels (dB).</param>
    public static void SaveBackgroundMusicVolume(double volume)
    {
        _settingsConfig.SetValue(AudioSettingsSection, BackgroundMusicVolumeKey, volume);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies whether the ambient sounds are muted.
    /// </summary>
    /// <param name="muted">The muted flag.</param>
    public static void SaveAmbientSoundsMuted(bool muted)
    {
        _settingsConfig.SetValue(AudioSettingsSection, AmbientSoundsMutedKey, muted);
        _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Specifies the volume of the ambient sounds.
    /// </summary>
    /// <param name="volume">The volume level in decibels (dB).</param>
    public static void SaveAmbientSoundsVolume(double volume)
    {
        _settingsConfig.SetValue(AudioSettingsSection, AmbientSoundsVolumeKey, volume);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies that a cutscene has been viewed.
    /// </summary>
    /// <param name="cutscene">The cutscene to set as viewed.</param>
    public static void SaveCutsceneViewed(Cutscene cutscene)
    {
        _settingsConfig.SetValue(CutsceneSettingsSection, cutscene.ToString(), true);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies whether the sound effects are muted.
    /// </summary>
    /// <param name="muted">The muted flag.</param>
    public static void SaveSoundEffectsMuted(bool muted)
    {
        _settingsConfig.SetValue(AudioSettingsSection, SoundEffectsMutedKey, muted);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the volume of the sound effects.
    /// </summary>
    /// <param name="volume">The volume level in decibels (dB).</param>
    public static void SaveSoundEffectsVolume(double volume)
    {
        _settingsConfig.SetValue(AudioSettingsSection, SoundEffectsVolumeKey, volume);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the pitch of the player character.
    /// </summary>
    /// <param name="pitch">The pitch scale value.</param>
    public static void SaveCharacterPitch(double pitch)
    {
        _settingsConfig.SetValue(AudioSettingsSection, CharacterPitchKey, pitch);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the size of the interface margin.
    /// </summary>
    /// <param name="margin">The size of the margin in pixels to apply around the interface.</param>
    public static void SaveInterfaceMargin(int margin)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, InterfaceMarginKey, margin);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies whether the player bars are inverted.
    /// </summary>
    /// <param name="inverted">The inverted flag.</param>
    public static void SavePlayerBarsInverted(bool inverted)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, PlayerBarsInvertedKey, inverted);
        _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Specifies whether the chat is censored.
    /// </summary>
    /// <param name="censored">The censored flag.</param>
    public static void SaveChatCensored(bool censored)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, CensorChatKey, censored);
        _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Specifies whether the enemy life bar is visible.
    /// </summary>
    /// <param name="visible">The visibility flag.</param>
    public static void SaveEnemyLifeVisible(bool visible)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, EnemyLifeVisibleKey, visible);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies whether the enemy names are visible.
    /// </summary>
    /// <param name="visible">The visibility flag.</param>
    public static void SaveEnemyNamesVisible(bool visible)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, EnemyNamesVisibleKey, visible);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the screen resolution.
    /// </summary>
    /// <param name="resolution">The resolution to set.</param>
    public static void SaveResolution(Vector2I resolution)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, ResolutionKey, resolution);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the mouse cursor size.
    /// </summary>
    /// <param name="size">The mouse cursor size to set.</param>
    public static void SaveMouseCursorSize(MouseCursorSize size)
    {
        // The enum is stored as an int and read back through GetGraphicsSetting<MouseCursorSize>.
        _settingsConfig.SetValue(GraphicsSettingsSection, MouseCursorSizeKey, (int)size);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies whether the game is in fullscreen.
    /// </summary>
    /// <param name="isFullscreen">The fullscreen flag.</param>
    public static void SaveFullscreen(bool isFullscreen)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, FullscreenKey, isFullscreen);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the V-Sync mode.
    /// </summary>
    /// <param name="vSyncMode">The V-Sync mode to set.</param>
    public static void SaveVSyncMode(DisplayServer.VSyncMode vSyncMode)
    {
        // The mode is stored as a long, and LoadSettings passes its default in the same type.
        _settingsConfig.SetValue(GraphicsSettingsSection, VSyncModeKey, (long)vSyncMode);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the amount of camera smoothing to apply.
    /// </summary>
    /// <param name="smoothing">The amount of smoothing in percentage.</param>
    public static void SaveCameraSmoothing(float smoothing)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, CameraSmoothingKey, smoothing);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the maximum frames per second (FPS) to apply.
    /// </summary>
    /// <param name="maxFps">The maximum FPS value to apply.</param>
    public static void SaveMaxFps(int maxFps)
    {
        _settingsConfig.SetValue(GraphicsSettingsSection, MaxFpsKey, maxFps);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the party banner color.
    /// </summary>
    /// <param name="color">The color of the party banner.</param>
    public static void SavePartyBannerColor(PartyBanner.BannerColor color)
    {
        // The enum is stored as an int, so a saved file depends on BannerColor's member values.
        _settingsConfig.SetValue(GameWorldSettingsSection, PartyBannerColorKey, (int)color);
        _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the party banner icon.
    /// </summary>
    /// <param name="icon">The icon of the party banner.</param>
    public static void SavePartyBannerIcon(PartyBanner.BannerIcon icon)
    {
        // The enum is stored as an int, so a saved file depends on BannerIcon's member values.
        _settingsConfig.SetValue(GameWorldSettingsSection, PartyBannerIconKey, (int)icon);
        _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Retrieves the player's key bindings as a dictionary.
    /// </summary>
    /// <returns>A dictionary containing the key binding settings, mapping action names (StringName) to key codes ([Key]).</returns>
    public static Dictionary<StringName, Key> GetKeyBindingSettings()
    {
	    // A missing section means this character never saved key bindings, so every base action
	    // gets its default. Once the section exists, any action missing from it reads back as 0,
	    // which is cast to Key.None. It does not fall back to the default.
	    if (!_settingsConfig.HasSection(KeyBindingsSettingsSection))
	    {
		    return GenerateDefaultKeyBindings();
	    }

	    var keyBindings = new Dictionary<StringName, Key>();
	    
	    foreach (var action in Actions.BaseActions.Keys)
	    {
		    keyBindings[action] = (Key)GetKeyBinding(action);
	    }

	    if (Global.IsAdmin)
		    keyBindings[Actions.ToggleAdminPanel] = (Key)GetKeyBinding(Actions.ToggleAdminPanel);
	    
	    return keyBindings;
    }

    /// <summary>
    /// Retrieves the player's quest tracker quests as a list.
    /// </summary>
    /// <returns>A list of quest identifiers.</returns>
    public static List<QuestIdentifier> GetTrackedQuestIdentifiers()
    {
        // The stored ints are cast to QuestIdentifier without checking that they name a defined
        // quest.
        var trackedQuestIdentifiers = GetGameWorldSetting<Godot.Collections.Array<int>>(QuestTrackerIdentifiersKey, new Godot.Collections.Array<int>());
        return trackedQuestIdentifiers.Select(questIdentifier => (QuestIdentifier)questIdentifier).ToList();
    }
    
    /// <summary>
    /// Retrieves the spell bar slots as a list.
    /// </summary>
    /// <returns>A list of spell identifiers.</returns>
    public static List<SpellIdentifier> GetPlayerSpellBarSlots()
    {
	    // There are six slots, indices 0 to 5, matching SpellBarSlot1 to SpellBarSlot6. A slot
	    // with no saved value reads as 0 cast to SpellIdentifier.
	    return
	    [
		    GetSpellBarSlotValue(0),
		    GetSpellBarSlotValue(1),
		    GetSpellBarSlotValue(2),
		    GetSpellBarSlotValue(3),
		    GetSpellBarSlotValue(4),
		    GetSpellBarSlotValue(5)
	    ];
    }
    
    /// <summary>
    /// Retrieves the item bar slots as a list.
    /// </summary>
    /// <returns>A list of item data.</returns>
    public static List<ItemBarSlotData> GetPlayerItemBarSlots()
    {
	    // There are eight slots, indices 0 to 7, matching ItemBarSlot1 to ItemBarSlot8. Empty or
	    // unreadable slots come back as null entries, so the list always has eight elements.
	    return
	    [
		    GetItemBarSlotValue(0),
		    GetItemBarSlotValue(1),
		    GetItemBarSlotValue(2),
		    GetItemBarSlotValue(3),
		    GetItemBarSlotValue(4),
		    GetItemBarSlotValue(5),
		    GetItemBarSlotValue(6),
		    GetItemBarSlotValue(7)
	    ];
    }
    
    /// <summary>
    /// Specifies an item bar slot's item identifier.
    /// </summary>
    /// <param name="index">The index of the item bar slot.</param>
    /// <param name="item">The item to set.</param>
    public static void SaveItemBarSlot(int index, Item item)
    {
	    // A null item clears the slot by erasing its key, and the slot then reads back as null.
	    // The file is saved even when the key was already absent.
	    if (item == null)
	    {
		    if (_settingsConfig.HasSectionKey(ItemBarSettingsSection, GetItemBarSlotKey(index)))
		    {
			    _settingsConfig.EraseSectionKey(ItemBarSettingsSection, GetItemBarSlotKey(index));
		    }
	    }
	    else
	    {
		    var serializedItemBarSlotData = SerializeItemData(item);
		    _settingsConfig.SetValue(ItemBarSettingsSection, GetItemBarSlotKey(index), serializedItemBarSlotData);
	    }
	    
	    _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the size of the chat box.
    /// </summary>
    /// <param name="chatBoxSize">The size of the chat box to set.</param>
    public static void SaveChatBoxSize(ChatBoxSize chatBoxSize)
    {
	    _settingsConfig.SetValue(GraphicsSettingsSection, ChatBoxSizeKey, (int)chatBoxSize);
	    _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the minimap visibility and position.
    /// </summary>
    /// <param name="minimapVisible">The minimap's visibility flag.</param>
    /// <param name="minimapPosition">The minimap's position.</param>
    public static void SaveMinimap(bool minimapVisible, Vector2 minimapPosition)
    {
	    _settingsConfig.SetValue(GraphicsSettingsSection, MinimapVisibleKey, minimapVisible);
	    _settingsConfig.SetValue(GraphicsSettingsSection, MinimapPositionKey, minimapPosition);
	    _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies the quest tracker visibility, position, and tracked quests.
    /// </summary>
    /// <param name="questTrackerVisible">The quest tracker's visibility flag.</param>
    /// <param name="questTrackerPosition">The quest tracker's position.</param>
    /// <param name="questIdentifiers">The quest identifiers to set as tracked.</param>
    /// <param name="partyQuestTracked">The party quest tracked flag.</param>
    public static void SaveQuestTracker(bool questTrackerVisible, Vector2 questTrackerPosition, HashSet<QuestIdentifier> questIdentifiers, bool? partyQuestTracked)
    {
	    _settingsConfig.SetValue(GameWorldSettingsSection, QuestTrackerVisibleKey, questTrackerVisible);
	    _settingsConfig.SetValue(GameWorldSettingsSection, QuestTrackerPositionKey, questTrackerPosition);
	    
	    // A null set leaves the previously stored quests unchanged, while an empty set stores an
	    // empty array. The stored order follows HashSet enumeration, which has no defined order.
	    if (questIdentifiers != null)
	    {
		    var trackedQuestIdentifiers = new Godot.Collections.Array<int>();

		    foreach (var questIdentifier in questIdentifiers)
		    {
			    trackedQuestIdentifiers.Add((int)questIdentifier);
		    }
	    
		    _settingsConfig.SetValue(GameWorldSettingsSection, QuestTrackerIdentifiersKey, trackedQuestIdentifiers);
	    }

	    // A null flag keeps the stored party-quest flag instead of overwriting it.
	    if (partyQuestTracked != null)
	    {
		    _settingsConfig.SetValue(GameWorldSettingsSection, QuestTrackerPartyQuestTrackedKey, partyQuestTracked.Value);
	    }
	    
	    _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Specifies a spell bar slot's spell identifier.
    /// </summary>
    /// <param name="index">The index of the spell bar slot.</param>
    /// <param name="spellIdentifier">The spell to set.</param>
    public static void SaveSpellBarSlot(int index, SpellIdentifier spellIdentifier)
    {
	    // The spell is stored as an int. Reading it back casts that int to SpellIdentifier without
	    // a range check.
	    _settingsConfig.SetValue(SpellBarSettingsSection, GetSpellBarSlotKey(index), (int)spellIdentifier);
	    _settingsConfig.Save(SettingsConfigPath);
    }
    
    /// <summary>
    /// Generates the default key bindings and returns them as a dictionary.
    /// </summary>
    private static Dictionary<StringName, Key> GenerateDefaultKeyBindings()
    {
	    var keyBindings = new Dictionary<StringName, Key>();
	    
	    foreach (var action in Actions.BaseActions.Keys)
	    {
		    // Base actions that have no entry in _defaultKeyBindings start unbound, as Key.None.
		    keyBindings[action] = _defaultKeyBindings.GetValueOrDefault(action, Key.None);
	    }

	    return keyBindings;
    }

    /// <summary>
    /// Specifies the key bindings for different actions in the game.
    /// </summary>
    public static void SaveKeyBindingSettings()
    {
	    // Only actions that currently have a key event are written. An action bound to other input
	    // types keeps whatever value the file already holds for it.
	    var actions = Actions.BaseActions;

	    var keyBindingsSettingsSection = KeyBindingsSettingsSection;

	    foreach (var action in actions.Keys)
	    {
		    var inputEvents = InputMap.ActionGetEvents(action).ToList();
			// Only the first InputEventKey of an action is stored. Any further key events on the
			// same action are not saved.
			var existingInputEventKey = inputEvents.Find(e => e is InputEventKey) as InputEventKey;

			if (existingInputEventKey != null)
			{
				_settingsConfig.SetValue(keyBindingsSettingsSection, action, (long)existingInputEventKey.Keycode);
			}
	    }

	    // ToggleAdminPanel is not iterated from BaseActions, so it is written only here, and only
	    // for admins; GetKeyBindingSettings reads it back for admins.
	    if (Global.IsAdmin)
	    {
		    var inputEvents = InputMap.ActionGetEvents(Actions.ToggleAdminPanel).ToList();
		    var existingInputEventKey = inputEvents.Find(e => e is InputEventKey) as InputEventKey;
				
		    if (existingInputEventKey != null)
		    {
			    _settingsConfig.SetValue(keyBindingsSettingsSection, Actions.ToggleAdminPanel, (long)existingInputEventKey.Keycode);
		    }
	    }

	    _settingsConfig.Save(SettingsConfigPath);
    }

    /// <summary>
    /// Updates the input map for an action.
    /// </summary>
    /// <param name="action">The action to update.</param>
    /// <param name="eventKey">The updated key event to use.</param>
    public static void UpdateInputMapAction(StringName action, InputEventKey eventKey)
    {
	    // Erasing drops every event on the action, including non-key ones, so the action is left
	    // with exactly this one key.
	    if (!InputMap.HasAction(action))
	    {
		    InputMap.AddAction(action);
	    }
	    else
	    {
		    InputMap.ActionEraseEvents(action);
	    }

	    InputMap.ActionAddEvent(action, eventKey);
    }
    
    /// <summary>
    /// Loads user settings such as audio, graphics, and display preferences from a ConfigFile.
    /// </summary>
    /// <returns>A <see cref="UserSettings"/> object containing the loaded user settings.</returns>
    public static UserSettings LoadSettings()
    {
		// The load result is not checked. If the file is missing or unreadable, each getter below
		// falls back to its default.
		_settingsConfig.Load(SettingsConfigPath);
		
		var userSettings = new UserSettings
        {
            AmbientSoundsMuted = GetAudioSetting<bool>(AmbientSoundsMutedKey, false),
            AmbientSoundsVolume = GetAudioSetting<double>(AmbientSoundsVolumeKey, DefaultAmbientSoundsVolumeDb),
            CharacterPitch = GetAudioSetting<double>(CharacterPitchKey, DefaultPitchScale),
            InterfaceMargin = GetGraphicsSetting<int>(InterfaceMarginKey, DefaultInterfaceMargin),
            IsFullscreen = GetGraphicsSetting<bool>(FullscreenKey, false),
            MaxFps = GetGraphicsSetting<int>(MaxFpsKey, GetScreenRefreshRate()),
            MouseCursorSize = GetGraphicsSetting<MouseCursorSize>(MouseCursorSizeKey, DefaultMouseCursorSize),
            MusicMuted = GetAudioSetting<bool>(BackgroundMusicMutedKey, false),
            MusicVolume = GetAudioSetting<double>(BackgroundMusicVolumeKey, DefaultMusicVolumeDb),
            Resolution = GetGraphicsSetting<Vector2I>(ResolutionKey, SmallResolution),
            SoundEffectsMuted = GetAudioSetting<bool>(SoundEffectsMutedKey, false),
            SoundEffectsVolume = GetAudioSetting<double>(SoundEffectsVolumeKey, DefaultSoundEffectVolumeDb),
            VSyncMode = GetGraphicsSetting<DisplayServer.VSyncMode>(VSyncModeKey, (long)DefaultVSyncMode)
        };

		return userSettings;
    }

    #endregion

    #region Helpers
    
    private static int GetScreenRefreshRate()
    {
	    var refreshRate = DisplayServer.ScreenGetRefreshRate();
	    // Convert.ToInt32 rounds to the nearest integer, so 59.94 Hz gives 60. A negative rate,
	    // which Godot reports when the rate is unknown, falls back to DefaultMaxFps (120).
	    return refreshRate < 0.0f ? DefaultMaxFps : Convert.ToInt32(refreshRate);
    }
    
    private static long GetKeyBinding(StringName key)
    {
	    try
	    {
		    // Key codes are saved as long in SaveKeyBindingSettings. A stored value of another
		    // type makes the cast throw, and it is then read as 0 (no key).
		    return (long)_settingsConfig.GetValue(KeyBindingsSettingsSection, key, 0L);
	    }
	    catch (Exception)
	    {
		    return 0;
	    }
    }
    
    private static string GetItemBarSlotKey(int index) => $"item_slot_{index}";
    
    private static string GetSpellBarSlotKey(int index) => $"spell_slot_{index}";
    
    /// <summary>
    /// The format is "identifier:category", or "identifier:category:unique" for equipment and
    /// cosmetic items. For example, item 12 in category 3 is stored as "12:3", or "12:3:abc" when
    /// it carries unique id abc. DeserializeItemData depends on this exact layout.
    /// </summary>
    private static string SerializeItemData(Item item)
    {
	    var itemUniqueIdentifier = item switch
	    {
		    EquipmentItem equipmentItem => equipmentItem.UniqueIdentifier,
		    CosmeticItem cosmeticItem => cosmeticItem.UniqueIdentifier,
		    _ => null
	    };

	    var inventoryCategory = InventoryData.GetInventoryCategoryByItem(item);
	    
		return itemUniqueIdentifier is null 
			? $"{Convert.ToInt32(item.Identifier)}:{Convert.ToInt32(inventoryCategory)}" 
			: $"{Convert.ToInt32(item.Identifier)}:{Convert.ToInt32(inventoryCategory)}:{itemUniqueIdentifier}";
    }
    
    private static ItemBarSlotData DeserializeItemData(string serializedItemBarSlotData)
    {
	    if (string.IsNullOrEmpty(serializedItemBarSlotData))
	    {
		    return null;
	    }
	    
	    // Any colon inside the unique id yields more than three parts. The third part is then
	    // ignored and the unique id comes back null.
	    var serializedDataComponents = serializedItemBarSlotData.Split(':');
	    
	    // A value with fewer than two parts is treated as an empty slot. A non-numeric part makes
	    // Convert.ToInt32 throw, and GetItemBarSlotValue catches that and also returns null.
	    if (serializedDataComponents.Length < 2)
	    {
		    return null;
	    }
	    
	    var itemUniqueIdentifier = serializedDataComponents.Length == 3 ? serializedDataComponents[2] : null;
	    
	    var itemBarSlotData = new ItemBarSlotData
	    {
		    ItemIdentifier = (ItemIdentifier)Convert.ToInt32(serializedDataComponents[0]),
		    InventoryCategory = (InventoryCategory)Convert.ToInt32(serializedDataComponents[1]),
		    ItemUniqueIdentifier = itemUniqueIdentifier
	    };

	    return itemBarSlotData;
    }
    
    private static ItemBarSlotData GetItemBarSlotValue(int index)
    {
	    try
	    {
		    // The explicit string cast throws on a non-string value. The catch turns that into an
		    // empty slot.
		    var value = (string)_settingsConfig.GetValue(ItemBarSettingsSection, GetItemBarSlotKey(index), string.Empty);
		    return string.IsNullOrEmpty(value) ? null : DeserializeItemData(value);
	    }
	    catch (Exception)
	    {
		    return null;
	    }
    }
    
    private static SpellIdentifier GetSpellBarSlotValue(int index)
    {
	    try
	    {
		    // A missing key yields 0 cast to SpellIdentifier. SpellIdentifier.None is returned
		    // only when reading throws.
		    var value = _settingsConfig.GetValue(SpellBarSettingsSection, GetSpellBarSlotKey(index), 0);
		    return (SpellIdentifier)value.AsInt32();
	    }
	    catch (Exception)
	    {
		    return SpellIdentifier.None;
	    }
    }

    #endregion
}
