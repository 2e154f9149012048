/*
 * Makes a parent ReactiveAnimatedSprite react to bodies passing through this area. _Ready sizes a
 * circular collision shape to the sprite's AreaRadius. Unless the sprite's audio type is None, it
 * also builds a child 2D audio player whose randomizer holds the clips from GetAudioStreams.
 * OnBodyEntered plays the animation forward with a clip, and OnBodyExited plays it backwards once
 * the last overlapping body leaves, if the sprite is reversible. _overlapCount is the state the
 * two handlers share.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Godot;

public partial class ReactiveAnimatedSpriteArea : Area2D
{
	private AudioStreamPlayer2D _audioStreamPlayer;
	[Export] private CollisionShape2D _collisionShape;
	/// <summary>
	/// Number of bodies currently inside. For example, two bodies enter (2), one leaves (1, nothing
	/// reversed), then the other leaves (0, the animation reverses).
	/// </summary>
	private int _overlapCount;
	private ReactiveAnimatedSprite _sprite;

	public override void _Ready()
	{
		_sprite = GetParentOrNull<ReactiveAnimatedSprite>();
		// Without a ReactiveAnimatedSprite parent all fields stay null, so the handlers'
		// null-conditional calls do nothing.
		if (_sprite == null) return;

		if (_collisionShape?.Shape is CircleShape2D circleShape)
			circleShape.SetRadius(_sprite.AreaRadius);

		// No player is created for AudioType.None, which is why the handlers call the player
		// through ?. as well.
		if (_sprite.Audio == ReactiveAnimatedSprite.AudioType.None) return;

		_audioStreamPlayer = new AudioStreamPlayer2D();
		AudioStreamRandomizer playerStream = new()
		{
			PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats // RandomNoRepeats to prevent consecutive duplication
		};
		_audioStreamPlayer.SetStream(playerStream);
		_audioStreamPlayer.SetBus(General.SoundEffectsBusName);
		AddChild(_audioStreamPlayer);

		List<AudioStreamWav> audioStreams = GetAudioStreams(_sprite.Audio);
		// Index -1 appends each clip after the ones already added.
		foreach (AudioStreamWav audioStream in audioStreams) playerStream.AddStream(-1, audioStream);
	}

	private void OnBodyEntered(Node2D body)
	{
		_overlapCount++;
		// Plays forward on every entry, even while other bodies already overlap.
		_sprite?.Play();
		if (_sprite?.Audio != ReactiveAnimatedSprite.AudioType.None) _audioStreamPlayer?.Play();
	}

	private void OnBodyExited(Node2D body)
	{
		_overlapCount--;
		if (_overlapCount > 0 || _sprite is not { Reversible: true }) return;
		_sprite?.PlayBackwards();
		if (_sprite?.Audio != ReactiveAnimatedSprite.AudioType.None) _audioStreamPlayer?.Play();
	}

	private static List<AudioStreamWav> GetAudioStreams(ReactiveAnimatedSprite.AudioType audioType)
	{
		switch (audioType)
		{
			case ReactiveAnimatedSprite.AudioType.BushRustle:
			{
				List<AudioStreamWav> audioStreams = new(3);
				CollectionsMarshal.SetCount(audioStreams, 3);
				Span<AudioStreamWav> span = CollectionsMarshal.AsSpan(audioStreams);
				int i = 0;
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/bush_rustle_1.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/bush_rustle_2.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/bush_rustle_3.wav", null, ResourceLoader.CacheMode.Reuse);
				return audioStreams;
			}
			case ReactiveAnimatedSprite.AudioType.RootCurl:
			{
				List<AudioStreamWav> audioStreams = new(2);
				CollectionsMarshal.SetCount(audioStreams, 2);
				Span<AudioStreamWav> span = CollectionsMarshal.AsSpan(audioStreams);
				int i = 0;
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/root_curl_1.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/root_curl_2.wav", null, ResourceLoader.CacheMode.Reuse);
				return audioStreams;
			}
			case ReactiveAnimatedSprite.AudioType.None:
			default:
				return new List<AudioStreamWav>();
		}
	}
}
