/*
 * Turns an item identifier into a new particle node, built from one of five scenes loaded into
 * static fields when the class is first used. Each call returns a separate instance, or null for
 * identifiers that are not one of the five particle items.
 */
using Godot;

public partial class PlayerParticles : GpuParticles2D
{
	/// <summary>
	/// CacheMode.Reuse hands back an already loaded copy of the scene when one is cached, rather
	/// than reading the file again.
	/// </summary>
	private static PackedScene _bubblesScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/player_particles/player_bubbles/player_bubbles.tscn", cacheMode: ResourceLoader.CacheMode.Reuse); // @final: This scene will never change
	private static PackedScene _flowersScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/player_particles/player_flowers/player_flowers.tscn", cacheMode: ResourceLoader.CacheMode.Reuse); // @final: This scene will never change
	private static PackedScene _heartsScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/player_particles/player_hearts/player_hearts.tscn", cacheMode: ResourceLoader.CacheMode.Reuse); // @final: This scene will never change
	private static PackedScene _leavesScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/player_particles/player_leaves/player_leaves.tscn", cacheMode: ResourceLoader.CacheMode.Reuse); // @final: This scene will never change
	private static PackedScene _starsScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/player_particles/player_stars/player_stars.tscn", cacheMode: ResourceLoader.CacheMode.Reuse); // @final: This scene will never change

	[Export] public ItemIdentifier ItemIdentifier;

	public static PlayerParticles GetPlayerParticles(ItemIdentifier identifier)
	{
		// Instantiate builds a fresh node tree each time, so the caller owns it and must add it to
		// the scene tree or free it; callers must also check for null.
		return identifier switch
		{
			ItemIdentifier.BubblesParticles => _bubblesScene.Instantiate<PlayerParticles>(),
			ItemIdentifier.FlowersParticles => _flowersScene.Instantiate<PlayerParticles>(),
			ItemIdentifier.HeartsParticles => _heartsScene.Instantiate<PlayerParticles>(),
			ItemIdentifier.LeavesParticles => _leavesScene.Instantiate<PlayerParticles>(),
			ItemIdentifier.StarsParticles => _starsScene.Instantiate<PlayerParticles>(),
			_ => null
		};
	}
}
