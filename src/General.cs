/*
 * Shared constants for network channels, physics tuning, party and chat limits, audio bus names
 * and collision layers, plus build-role checks read from Godot export feature tags.
 */
using ENetCompressionMode =
	Godot.ENetConnection.CompressionMode;
using MessageType = Godot.MultiplayerPeer.TransferModeEnum;
using OS = Godot.OS;

public class General
{
	/// <summary>
	/// Channel numbers 0 to 4 are distinct, so each kind of traffic can use its own channel.
	/// </summary>
	public const int DefaultChannel = 0;
	public const int ChatChannel = 1;
	public const int WorldStateChannel = 2;
	public const int PlayerStateChannel = 3;
	public const int ItemPickupChannel = 4;

	public const ENetCompressionMode CompressionMode = ENetCompressionMode.Zlib;

	public const int GameServerPort = 3001;
	
	public const float DefaultSurfaceSlideMultiplier = 0;
	public const float DefaultSurfaceHurtSlideMultiplier = 0.0001f;
	public const float SnowSurfaceSlideMultiplier = 0.0001f;
	/// <summary>
	/// Slide multipliers range from 0 by default through 0.0001 for snow up to 0.15 for ice.
	/// </summary>
	public const float IceSurfaceSlideMultiplier = 0.15f;

	public const int GravityMultiplier = 980;

	public const float AirMovementFrictionMultiplier = 0.02f;
	public const float AirIdleFrictionMultiplier = 0.8f;

	public const float PlayerKnockbackMultiplier = 50;
	public const float EnemyKnockbackMultiplierX = 100;
	public const float EnemyKnockbackMultiplierY = 25;

	public const float MaxFallSpeed = 1600;
	public const float MaxHorizontalSpeed = 800;

	public const int MaxPartySize = 5;

	public const int HouseFurnitureItemCapacity = 200;

	public const int MaxChatMessageLength = 120;

	public const float StatusAfflictionEffectFrequency = 2;

	public const string ClientExportFeature = "client";
	public const string ReleaseExportFeature = "release";

	public const int EnvironmentCollisionMask = 0b100_0000_0001; // The 11th collision layer and the 1st

	public static readonly StringName BackgroundMusicBusName = "BackgroundMusic";
	public static readonly StringName AmbientSoundsBusName = "AmbientSounds";
	public static readonly StringName SoundEffectsBusName = "SoundEffects";

	public static bool IsYSortableEnvironmentLayer(EnvironmentZIndex zIndex) =>
		zIndex == EnvironmentZIndex.MidgroundYSorted;

	/// <summary>
	/// The role comes only from the "client" feature tag, so any run without it reports IsServer as
	/// true.
	/// </summary>
	public static bool IsClient => OS.HasFeature(ClientExportFeature);
	/// <summary>
	/// True unless the "release" feature tag is present, whatever the client or server role.
	/// </summary>
	public static bool IsDevelopment => !OS.HasFeature(ReleaseExportFeature);
	public static bool IsServer => !IsClient;

	public const string AdminChatPrefix = "/admin";
}
