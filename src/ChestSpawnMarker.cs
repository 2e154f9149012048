/*
 * A 2D marker node with flip and sprite-type settings exposed to the Godot editor.
 */
using Godot;

public partial class ChestSpawnMarker : Node2D
{
	public enum ChestSpriteType { Chest, Snowman }
	
	[Export] public bool Flip;
	[Export] public ChestSpriteType SpriteType = ChestSpriteType.Chest;
}
