/*
 * Plays an enemy's sound effects as positional 2D audio, picking a random clip for each animation
 * event and varying its pitch slightly. A static constructor loads the shared hit clips once for
 * the whole type. Configure then fills one randomizer per animation for the given enemy kind,
 * using the clip table in GetAudioStreams. PlayEffect and PlayHitEffect start a randomizer as a
 * new voice on the player's polyphonic stream, so several sounds can overlap on one node. They
 * depend on the node having started playback in _Ready, because the polyphonic playback they cast
 * to exists only while the player is playing.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Godot;

public partial class EnemySoundEffects : AudioStreamPlayer2D
{
    /// <summary>
    /// One randomizer per animation that has a sound slot. RandomNoRepeats means a randomizer
    /// holding two or more clips never plays the same clip twice in a row. A randomizer holding one
    /// clip plays that clip every time. These fields are readonly, so Configure fills the existing
    /// objects rather than replacing them.
    /// </summary>
    private readonly AudioStreamRandomizer _attackOneSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _attackTwoSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _attackThreeSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _attackFourSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _deathSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _flySoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _hurtSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    private readonly AudioStreamRandomizer _hitSoundRandomizer = new AudioStreamRandomizer { PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats };
    /// <summary>
    /// The single stream assigned to this player. Every effect is played as a separate voice inside
    /// this one stream, so a hurt sound does not cut off an attack sound that is still playing.
    /// </summary>
    private readonly AudioStreamPolyphonic _stream = new AudioStreamPolyphonic();
    /// <summary>
    /// Used as each randomizer's RandomPitch. The randomizer picks a pitch scale between 1/1.05 and
    /// 1.05, about 0.95 to 1.05, so repeated clips sound slightly different each time.
    /// </summary>
    private const float PitchVariation = 1.05f;
    /// <summary>
    /// Shared by every instance and filled once by the static constructor. Configure copies these
    /// clips into each instance's own hit randomizer.
    /// </summary>
    private static readonly List<AudioStreamWav> _hitSounds;

    /// <summary>
    /// Sets the bus, the polyphonic stream and the audible range before the node enters the tree.
    /// The stream must already be set when _Ready calls Play.
    /// </summary>
    public EnemySoundEffects()
    {
        Bus = General.SoundEffectsBusName;
        Stream = _stream;
        MaxDistance = Global.SoundEffectMaxDistance;
    }

    /// <summary>
    /// Starts the polyphonic stream as soon as the node is ready. While no voices are queued it
    /// plays silence.
    /// </summary>
    public override void _Ready()
    {
        // Without this call GetStreamPlayback would not return an AudioStreamPlaybackPolyphonic,
        // and the casts in PlayEffect and PlayHitEffect would not get a live playback.
        Play();
    }

    /// <summary>
    /// Fills every randomizer for one enemy kind. Each AddStream(-1, …) appends, so a second call
    /// would add every clip again and change the odds toward duplicated clips. Slots with no clips
    /// for this kind stay empty. For example, Configure(EnemyIdentifier.Toad) gives AttackOne one
    /// clip, Death one clip and Hurt two clips. AttackTwo, AttackThree, AttackFour and Fly get
    /// nothing, because GetAudioStreams returns an empty array for them.
    /// </summary>
    public void Configure(EnemyIdentifier identifier)
    {
        // Each block follows the same pattern: set the pitch range, ask GetAudioStreams for this
        // kind's clips for the slot, then append them. An index of -1 tells AddStream to add at
        // the end.
        _attackOneSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] attackOneSoundStreams = GetAudioStreams(identifier, EnemyAnimation.AttackOne);
        foreach (var attackOneSoundStream in attackOneSoundStreams)
            _attackOneSoundRandomizer.AddStream(-1, attackOneSoundStream);

        _attackTwoSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] attackTwoSoundStreams = GetAudioStreams(identifier, EnemyAnimation.AttackTwo);
        foreach (var attackTwoSoundStream in attackTwoSoundStreams)
            _attackTwoSoundRandomizer.AddStream(-1, attackTwoSoundStream);

        _attackThreeSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] attackThreeSoundStreams = GetAudioStreams(identifier, EnemyAnimation.AttackThree);
        foreach (var attackThreeSoundStream in attackThreeSoundStreams)
            _attackThreeSoundRandomizer.AddStream(-1, attackThreeSoundStream);

        _attackFourSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] attackFourSoundStreams = GetAudioStreams(identifier, EnemyAnimation.AttackFour);
        foreach (var attackFourSoundStream in attackFourSoundStreams)
            _attackFourSoundRandomizer.AddStream(-1, attackFourSoundStream);


        // Death and Hurt are the two slots that have at least one clip for every enemy kind
        // GetAudioStreams handles.
        _deathSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] deathSoundStreams = GetAudioStreams(identifier, EnemyAnimation.Death);
        foreach (var deathSoundStream in deathSoundStreams)
            _deathSoundRandomizer.AddStream(-1, deathSoundStream);

        _flySoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] flySoundStreams = GetAudioStreams(identifier, EnemyAnimation.Fly);
        foreach (var flySoundStream in flySoundStreams)
            _flySoundRandomizer.AddStream(-1, flySoundStream);

        _hurtSoundRandomizer.RandomPitch = PitchVariation;
        AudioStreamWav[] hurtSoundStreams = GetAudioStreams(identifier, EnemyAnimation.Hurt);
        foreach (var hurtSoundStream in hurtSoundStreams)
            _hurtSoundRandomizer.AddStream(-1, hurtSoundStream);

        // The hit randomizer takes the shared clips whatever the enemy kind, so every configured
        // enemy gets all six hit clips. Unlike the blocks above, this one does not set
        // RandomPitch.
        foreach (var hitSoundStream in _hitSounds)
            _hitSoundRandomizer.AddStream(-1, hitSoundStream);
    }

    /// <summary>
    /// Maps the animation to its randomizer and starts it as a new voice. An animation
    /// GetRandomizer does not list plays nothing.
    /// </summary>
    public void PlayEffect(EnemyAnimation animation)
    {
        AudioStreamRandomizer? randomizer = GetRandomizer(animation);
        // This check only catches animations that have no randomizer at all. A randomizer left
        // empty by Configure, such as a Toad's AttackTwo, is not null and is still passed to
        // PlayStream.
        if (randomizer != null)
            ((AudioStreamPlaybackPolyphonic)GetStreamPlayback()).PlayStream(randomizer);
    }

    /// <summary>
    /// Hit sounds do not depend on an animation, so this plays the hit randomizer directly, without
    /// the lookup or null check in PlayEffect.
    /// </summary>
    public void PlayHitEffect() => ((AudioStreamPlaybackPolyphonic)GetStreamPlayback()).PlayStream(_hitSoundRandomizer);

    /// <summary>
    /// Returns null for any animation outside the seven listed, such as values with no sound slot.
    /// PlayEffect relies on that null to skip playback.
    /// </summary>
    private AudioStreamRandomizer? GetRandomizer(EnemyAnimation animation)
    {
        return animation switch
        {
            EnemyAnimation.AttackOne => _attackOneSoundRandomizer,
            EnemyAnimation.AttackTwo => _attackTwoSoundRandomizer,
            EnemyAnimation.AttackThree => _attackThreeSoundRandomizer,
            EnemyAnimation.AttackFour => _attackFourSoundRandomizer,
            EnemyAnimation.Death => _deathSoundRandomizer,
            EnemyAnimation.Fly => _flySoundRandomizer,
            EnemyAnimation.Hurt => _hurtSoundRandomizer,
            _ => null
        };
    }

    /// <summary>
    /// Looks up, by enemy kind and then by animation, the clips for one sound slot and loads them
    /// with ResourceLoader. Any combination that is not listed falls through to an empty array, so
    /// callers always get an array and never null. Loading happens on every Configure call;
    /// ResourceLoader's default cache mode hands back resources that are already loaded instead of
    /// reading them again.
    /// </summary>
    private static AudioStreamWav[] GetAudioStreams(EnemyIdentifier identifier, EnemyAnimation animation)
    {
        // Each inner switch either returns a clip array or leaves through its break to the shared
        // empty result at the end.
        switch (identifier)
        {
            case EnemyIdentifier.BabySnail:
                switch (animation)
                {
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_snail/death_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_snail/death_2.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_snail/hurt.wav")
                        ];
                }
                // Reached when this kind has no clips for the requested animation, for example
                // BabySnail with AttackOne.
                break;

            case EnemyIdentifier.Snail:
                switch (animation)
                {
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/snail/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/snail/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/snail/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Toad:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/toad/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/toad/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/toad/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/toad/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Skunk:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/skunk/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/skunk/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/skunk/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/skunk/hurt_2.wav")
                        ];
                }
                break;

            // Fox and WhiteFox share one case, so both play the clips from the fox folder.
            case EnemyIdentifier.Fox:
            case EnemyIdentifier.WhiteFox:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/fox/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/fox/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/fox/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/fox/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Boar:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/boar/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/boar/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/boar/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/boar/hurt_2.wav")
                        ];
                }
                break;

            // GrandBoar and Spider are the only kinds that fill AttackTwo. GrandBoar's AttackOne
            // has two clips, so RandomNoRepeats alternates between them.
            case EnemyIdentifier.GrandBoar:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/attack_1_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/attack_1_2.wav")
                        ];
                    case EnemyAnimation.AttackTwo:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/attack_2.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/grand_boar/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.BabyDeer:
                switch (animation)
                {
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_deer/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_deer/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_deer/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Deer:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/deer/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/deer/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/deer/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/deer/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Bat:
                switch (animation)
                {
                    case EnemyAnimation.Fly:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/bat/fly.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/bat/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/bat/hurt_2.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/bat/death.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Rat:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/rat/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/rat/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/rat/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/rat/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Scorpion:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/scorpion/attack.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/scorpion/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/scorpion/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/scorpion/hurt_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.Olm:
                switch (animation)
                {
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/olm/death.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/olm/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/olm/hurt_2.wav")
                        ];
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/olm/attack_1_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/olm/attack_1_2.wav")
                        ];
                }
                break;

            case EnemyIdentifier.BabySpider:
                switch (animation)
                {
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_spider/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_spider/hurt_2.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/baby_spider/death.wav")
                        ];
                }
                break;

            // Spider fills AttackOne, AttackTwo and AttackFour but not AttackThree. No kind here
            // fills AttackThree, so that randomizer is always empty after Configure.
            case EnemyIdentifier.Spider:
                switch (animation)
                {
                    case EnemyAnimation.AttackOne:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/crystal_attack.wav")
                        ];
                    case EnemyAnimation.AttackTwo:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/web_attack.wav")
                        ];
                    case EnemyAnimation.AttackFour:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/spider_summon.wav")
                        ];
                    case EnemyAnimation.Hurt:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/hurt_1.wav"),
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/hurt_2.wav")
                        ];
                    case EnemyAnimation.Death:
                        return [
                            ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/spider/death.wav")
                        ];
                }
                break;
        }

        // The shared result for unknown kinds and for animations a kind has no clips for. It
        // leaves that randomizer empty.
        return [];
    }

    /// <summary>
    /// Runs once, before the type is first used, and builds the shared list of hit clips that every
    /// instance copies in Configure.
    /// </summary>
    static EnemySoundEffects()
    {
        var hitSounds = new List<AudioStreamWav>(capacity: 6);
        // SetCount grows the list's Count to 6 without adding items, so the six slots start as
        // null. This lets the span below write into them by index instead of calling Add.
        CollectionsMarshal.SetCount(hitSounds, 6);
        // The span is a writable view of the list's backing array. It stays valid only while the
        // list is not resized, which holds here because nothing is added before the writes finish.
        var span = CollectionsMarshal.AsSpan(hitSounds);
        // The index advances after each load and reaches 5 on the last write, matching the six
        // slots set above. A seventh write would fall outside the span.
        var i = 0;

        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_1.wav");
        i++;
        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_2.wav");
        i++;
        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_3.wav");
        i++;
        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_4.wav");
        i++;
        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_5.wav");
        i++;
        span[i] = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/enemies/hit_6.wav");

        // The field is assigned only after all six slots are filled, so no instance sees a partly
        // filled list.
        _hitSounds = hitSounds;
    }
}
