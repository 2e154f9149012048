/*
 * Passes the sprite's texture to its optional static shadow once ready; nothing happens without a
 * shadow.
 */
using Godot;

public partial class FurnitureDisplay : Sprite2D
{
	[Export] private StaticShadow? _staticShadow;

	public override void _Ready()
	{
        _staticShadow?.AdjustToSprite(GetTexture());
	}
}
