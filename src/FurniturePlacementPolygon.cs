/*
 * Copies the collision polygon's outline into this visible polygon once, in _Ready.
 */
using Godot;

public partial class FurniturePlacementPolygon : Polygon2D
{
	[Export]
	private CollisionPolygon2D _collisionPolygon;

	public override void _Ready()
	{
		if (_collisionPolygon is not null)
		{
			SetPolygon(_collisionPolygon.GetPolygon());
		}
	}
}
