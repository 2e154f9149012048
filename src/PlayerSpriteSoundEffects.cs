/*
 * Plays the player's one-shot sound effects through one polyphonic playback on this 2D audio
 * player, so several effects can overlap. Every clip is loaded into static fields shared by all
 * instances, and the constructor routes output to the sound-effects bus and fills the two shared
 * randomizers. _Ready subscribes to game events and starts playback, which PlayEffect and
 * StopEffect rely on when they fetch the playback object. Surface-change events choose the current
 * landing clip, and pitch-change events update a shared pitch that only hurt sounds use.
 */
using System;
using System.Collections.Generic;
using Godot;

public partial class PlayerSpriteSoundEffects : AudioStreamPlayer2D
{
    /// <summary>
    /// Keys accepted by PlayEffect; GetSoundEffect maps each one to a clip or a randomizer.
    /// </summary>
    public enum EffectName
    {
        Hurt,
        ItemPickup,
        Jump,
        Land,
        LevelUp,
        LifePotion,
        ManaPotion,
        PortalEntry,
        Potion,
        StaffSwing,
        TeleportFinish,
        TeleportStart,
    }

    /// <summary>
    /// Passed to SetRandomPitch, so each play picks a pitch between 1/1.05 (about 0.952) and 1.05.
    /// </summary>
    private const float ItemPickupPitchVariation = 1.05f;
    private const float JumpPitchVariation = 1.05f;

    /// <summary>
    /// Static, so one value serves every instance; it starts from the saved setting, falls back to
    /// 1 when none is saved, and is replaced by OnCharacterPitchChanged.
    /// </summary>
    private static float _pitchScale = Settings.GetAudioSetting<float>("character_pitch", 1d);

    /// <summary>
    /// Stays null until a GroundSurfaceChanged event arrives, so until then a Land effect finds no
    /// clip and plays nothing.
    /// </summary>
    private static AudioStreamWav? _landSound;
    private static readonly AudioStreamWav? _levelUpSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/level_up.wav");
    private static readonly AudioStreamWav? _lifePotionSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/life_potion.wav");
    private static readonly AudioStreamWav? _manaPotionSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/mana_potion.wav");
    private static readonly AudioStreamWav? _teleportFinishSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/teleport_finish.wav");
    private static readonly AudioStreamWav? _teleportStartSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/teleport_start.wav");

    /// <summary>
    /// Variants for one effect; GetSoundEffect picks one of the three at random on each call, and
    /// repeats are possible.
    /// </summary>
    private static readonly List<AudioStreamWav> _hurtSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/hurt_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/hurt_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/hurt_3.wav"),
    ];

    private static readonly AudioStreamWav? _itemPickupSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/item_pickup.wav");

    private static readonly List<AudioStreamWav> _jumpSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/jump_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/jump_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/jump_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landGrassSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_grass_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_grass_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_grass_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landStoneSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_stone_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_stone_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_stone_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landWoodSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_wood_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_wood_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_wood_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landIceSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_ice_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_ice_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_ice_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landSnowSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_snow_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_snow_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_snow_3.wav"),
    ];

    private static readonly List<AudioStreamWav> _landDirtSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_dirt_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_dirt_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/land_dirt_3.wav"),
    ];

    private static readonly AudioStreamWav? _portalEntrySound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/portal_entry.wav");
    private static readonly AudioStreamWav? _potionSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/potion.wav");

    private static readonly List<AudioStreamWav> _staffSwingSounds =
    [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/staff_swing_1.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/staff_swing_2.wav"),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/staff_swing_3.wav"),
    ];

    /// <summary>
    /// RandomNoRepeats keeps the same stream from playing twice in a row; with a single pickup clip
    /// added, only the pitch varies.
    /// </summary>
    private static readonly AudioStreamRandomizer _itemPickupSoundRandomizer = new()
    {
        PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats,
    };

    private static readonly AudioStreamRandomizer _jumpSoundRandomizer = new()
    {
        PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats,
    };

    public PlayerSpriteSoundEffects()
    {
        // Sends every effect this node plays through the sound-effects bus.
        SetBus(General.SoundEffectsBusName);

        _itemPickupSoundRandomizer.SetRandomPitch(ItemPickupPitchVariation);
        // Index 0 inserts at the front; the jump loop passes -1, which appends each stream in list
        // order.
        _itemPickupSoundRandomizer.AddStream(0, _itemPickupSound);

        _jumpSoundRandomizer.SetRandomPitch(JumpPitchVariation);

        foreach (var stream in _jumpSounds)
        {
            _jumpSoundRandomizer.AddStream(-1, stream);
        }
    }

    public override void _Ready()
    {
        Events.CharacterPitchChanged += OnCharacterPitchChanged;
        Events.GroundSurfaceChanged += OnGroundSurfaceChanged;
        Events.PlayerItemPickedUp += OnPlayerItemPickedUp;

        // Starts playback so that GetStreamPlayback has an active playback for PlayEffect and
        // StopEffect to cast.
        Play();
    }

    public override void _ExitTree()
    {
        // Undoes the subscriptions made in _Ready so the static events stop invoking handlers for
        // a node that has left the tree.
        Events.CharacterPitchChanged -= OnCharacterPitchChanged;
        Events.GroundSurfaceChanged -= OnGroundSurfaceChanged;
        Events.PlayerItemPickedUp -= OnPlayerItemPickedUp;
    }

    /// <summary>
    /// Returns the id of the started voice for StopEffect, or null when the effect maps to no clip,
    /// such as Land before any surface is known.
    /// </summary>
    public long? PlayEffect(EffectName effectName)
    {
        var soundEffect = GetSoundEffect(effectName);
        // The cast requires the player's stream to produce a polyphonic playback; it runs before
        // the null check, so it happens on every call.
        var streamPlayback = (AudioStreamPlaybackPolyphonic)GetStreamPlayback();

        if (soundEffect is null)
        {
            return null;
        }

        // Arguments are start offset 0, volume offset 1 dB and pitch; only pitched effects take
        // the shared pitch scale, for example Hurt at 0.8 while every other effect plays at 1.
        return streamPlayback.PlayStream(soundEffect, 0f, 1f, IsPitchedEffect(effectName) ? _pitchScale : 1f);
    }

    /// <summary>
    /// Expects an id returned by PlayEffect and stops only that voice, leaving other overlapping
    /// effects playing.
    /// </summary>
    public void StopEffect(long streamId)
    {
        var streamPlayback = (AudioStreamPlaybackPolyphonic)GetStreamPlayback();

        streamPlayback.StopStream(streamId);
    }

    /// <summary>
    /// List-backed effects draw a new random index on every call, while Jump and ItemPickup return
    /// the shared randomizer, which chooses a clip and pitch itself when played.
    /// </summary>
    private static AudioStream? GetSoundEffect(EffectName effectName) => effectName switch
    {
        EffectName.Hurt => _hurtSounds[Random.Shared.Next(0, _hurtSounds.Count)],
        EffectName.ItemPickup => _itemPickupSoundRandomizer,
        EffectName.Jump => _jumpSoundRandomizer,
        EffectName.Land => _landSound,
        EffectName.LevelUp => _levelUpSound,
        EffectName.LifePotion => _lifePotionSound,
        EffectName.ManaPotion => _manaPotionSound,
        EffectName.PortalEntry => _portalEntrySound,
        EffectName.Potion => _potionSound,
        EffectName.StaffSwing => _staffSwingSounds[Random.Shared.Next(_staffSwingSounds.Count)],
        EffectName.TeleportFinish => _teleportFinishSound,
        EffectName.TeleportStart => _teleportStartSound,
        _ => null,
    };

    /// <summary>
    /// Picks a random clip for the new surface; any surface without a case gives null, which leaves
    /// Land silent until the next change.
    /// </summary>
    private static AudioStreamWav? GetLandSound(Surface surfaceType) => surfaceType switch
    {
        Surface.Grass => _landGrassSounds[Random.Shared.Next(_landGrassSounds.Count)],
        Surface.Stone => _landStoneSounds[Random.Shared.Next(_landStoneSounds.Count)],
        Surface.Wood => _landWoodSounds[Random.Shared.Next(_landWoodSounds.Count)],
        Surface.Snow => _landSnowSounds[Random.Shared.Next(_landSnowSounds.Count)],
        Surface.Ice => _landIceSounds[Random.Shared.Next(_landIceSounds.Count)],
        _ => null,
    };

    /// <summary>
    /// Only Hurt follows the character pitch setting.
    /// </summary>
    private static bool IsPitchedEffect(EffectName effectName) => effectName switch
    {
        EffectName.Hurt => true,
        _ => false,
    };

    /// <summary>
    /// Narrows the event's double to float; later Hurt plays use the new value, and voices already
    /// playing keep theirs.
    /// </summary>
    private static void OnCharacterPitchChanged(double pitchScale) => _pitchScale = (float)pitchScale;

    /// <summary>
    /// Picks the variant once per surface change, so repeated landings on one surface reuse that
    /// clip until the surface changes again.
    /// </summary>
    private static void OnGroundSurfaceChanged(Surface surface) => _landSound = GetLandSound(surface);

    /// <summary>
    /// The item identifier is ignored; every pickup plays the same randomized pickup effect.
    /// </summary>
    private void OnPlayerItemPickedUp(ItemIdentifier itemIdentifier) => PlayEffect(EffectName.ItemPickup);
}
