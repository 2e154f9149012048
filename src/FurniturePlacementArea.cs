/*
 * Shows this region as a translucent green outline while a furniture item that may go here is
 * selected. The polygon starts hidden in _Ready, lights up only when CosmeticData accepts the
 * selected item's cosmetic type for this FurnitureAreaType, and hides again when placement starts
 * or the preview is cancelled. Handlers on the static Events hub are attached in _Ready and
 * detached in _ExitTree.
 */
using Godot;

public partial class FurniturePlacementArea : Area2D
{
	private static readonly Color _validPlacementColor = new(0, 1, 0, 0.2f);
	/// <summary>
	/// A packed colour of zero makes every channel, alpha included, zero, so the polygon is
	/// invisible.
	/// </summary>
	private static readonly Color _hiddenColor = new(0u);

	[Export]
	private Polygon2D _polygon;

	public CosmeticType? CosmeticType;

	[Export]
	public FurnitureAreaType FurnitureAreaType;

	[Export]
	public CollisionShape2D CollisionShape;

	public override void _Ready()
	{
		Events.FurnitureItemPlacementInitiated += OnFurnitureItemPlacementInitiated;
		Events.FurnitureItemSelected += OnFurnitureItemSelected;
		Events.FurniturePreviewCancelled += OnFurniturePreviewCancelled;
		_polygon?.SetColor(_hiddenColor);
	}

	public override void _ExitTree()
	{
		Events.FurnitureItemPlacementInitiated -= OnFurnitureItemPlacementInitiated;
		Events.FurnitureItemSelected -= OnFurnitureItemSelected;
		Events.FurniturePreviewCancelled -= OnFurniturePreviewCancelled;
	}

	private void OnFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
	{
		_polygon?.SetColor(_hiddenColor);
	}

	private void OnFurnitureItemSelected(CosmeticItem furnitureItem)
	{
		if (CosmeticData.IsValidPlacementArea(furnitureItem.CosmeticType, FurnitureAreaType))
		{
			_polygon?.SetColor(_validPlacementColor);
		}
	}

	private void OnFurniturePreviewCancelled()
	{
		_polygon?.SetColor(_hiddenColor);
	}
}
