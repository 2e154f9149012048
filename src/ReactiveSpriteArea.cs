/*
 * Plays a random environment clip whenever a body enters this area under a parent ReactiveSprite.
 * _Ready sizes a circular collision shape to the sprite's AreaRadius. It then adds a child 2D
 * audio player on the sound effects bus, whose randomizer is filled from GetAudioStreams. The
 * enter handler only triggers that player, and unlike the animated variant there is no overlap
 * count or exit handling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Godot;

public partial class ReactiveSpriteArea : Area2D
{
	private AudioStreamPlayer2D _audioStreamPlayer;
	[Export] private CollisionShape2D _collisionShape;
	private ReactiveSprite _sprite;

	public override void _Ready()
	{
		_sprite = GetParentOrNull<ReactiveSprite>();
		// Without a ReactiveSprite parent no player is made, so OnBodyEntered does nothing.
		if (_sprite == null) return;

		if (_collisionShape?.Shape is CircleShape2D circleShape)
			circleShape.SetRadius(_sprite.AreaRadius);

		// The player is created for every audio type; for None its randomizer receives no streams.
		_audioStreamPlayer = new AudioStreamPlayer2D();
		AudioStreamRandomizer playerStream = new()
		{
			PlaybackMode = AudioStreamRandomizer.PlaybackModeEnum.RandomNoRepeats // RandomNoRepeats to prevent consecutive duplication
		};
		_audioStreamPlayer.SetStream(playerStream);
		_audioStreamPlayer.SetBus(General.SoundEffectsBusName);
		AddChild(_audioStreamPlayer);

		List<AudioStreamWav> audioStreams = GetAudioStreams(_sprite.Audio);
		foreach (AudioStreamWav audioStream in audioStreams) playerStream.AddStream(-1, audioStream);
	}

	private void OnBodyEntered(Node2D body)
	{
		_audioStreamPlayer?.Play();
	}

	private static List<AudioStreamWav> GetAudioStreams(ReactiveSprite.AudioType audioType)
	{
		switch (audioType)
		{
			case ReactiveSprite.AudioType.Crystal:
			{
				List<AudioStreamWav> audioStreams = new(8);
				// SetCount makes the list's Count 8 up front so the span covers all slots, and
				// each index from 0 to 7 is then written once.
				CollectionsMarshal.SetCount(audioStreams, 8);
				Span<AudioStreamWav> span = CollectionsMarshal.AsSpan(audioStreams);
				int i = 0;
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_1.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_2.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_3.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_4.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_5.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_6.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i++] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_7.wav", null, ResourceLoader.CacheMode.Reuse);
				span[i] = ResourceLoader.Load<AudioStreamWav>(
					"res://assets/audio/effects/environment/crystal_8.wav", null, ResourceLoader.CacheMode.Reuse);
				return audioStreams;
			}
			case ReactiveSprite.AudioType.None:
			default:
				return new List<AudioStreamWav>();
		}
	}
}
