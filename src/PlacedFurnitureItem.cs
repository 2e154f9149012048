using Godot;

public partial class PlacedFurnitureItem : Sprite2D
{
    // ------ Nodes ------

    [Export] private Control? _clickableArea;

    // ------ Children nodes ------

    public FurniturePlacementArea? FurniturePlacementArea;

    // ------ Variables ------

    public ItemIdentifier? ItemIdentifier;
    public string? UniqueIdentifier;

    private static readonly NodePath _scaleProperty = Node2D.PropertyName.Scale;
    private static readonly PackedScene _furniturePlacementAreaScene = ResourceLoader.Load<PackedScene>("res://entities/environment/house/furniture_placement_area/furniture_placement_area.tscn");

    /// <summary>
    /// Taken from the parent in _Ready, so this item must be added directly under a House.
    /// </summary>
    private House? _house;

    // Is it ok to remove this item?
    // Differentiation between clicking and dragging the furniture preview onto this object would cause issues, so we just stop removal when dragging - necessary to avoid snowballing errors anyways.
    public bool PendingRemoval = false; 

    // ------ Signals ------

    public override void _Ready()
    {
        SetZIndex((int)EntityZIndex.HouseFurniture);
        Hide();

        // GetParent<House> throws if the parent is not a House.
        _house = GetParent<House>();
    }

    public void Configure(ItemIdentifier itemIdentifier, string uniqueIdentifier, CosmeticType cosmeticType, Vector2 position, bool flipped, bool interactable)
    {
        ItemIdentifier = itemIdentifier; // Store.
        UniqueIdentifier = uniqueIdentifier; // Store.

        Texture2D? texture = ItemDisplayHandler.GetFurnitureTexture(itemIdentifier);
        // Without a texture the item stays hidden at scale one, with no area and no grow tween.
        if (texture == null) return;

        Vector2 textureSize = texture.GetSize();
        // Position marks the bottom middle; for a texture 32 tall the sprite is drawn 16 up so its
        // base sits on that point.
        Vector2 offset = new(0, -textureSize.Y / 2); // Offset by half size up.

        SetOffset(offset);
        SetTexture(texture);
        SetPosition(position - offset);

        if (flipped) SetFlipH(true);

        if (interactable)
        {
            _clickableArea?.SetSize(textureSize);
            _clickableArea?.SetPosition(-textureSize / 2 + offset);
            
            // Ceiling and standing items are skipped, so nothing can be stacked on or hung from
            // them.
            if (cosmeticType is CosmeticType.FurnitureGround or CosmeticType.FurnitureWall) // Only add furniture placement areas for ground / wall furniture.
            {
                var furniturePlacementArea = _furniturePlacementAreaScene.Instantiate<FurniturePlacementArea>();
                // The new area becomes a target the preview counts, letting items be placed on top
                // of this one.
                furniturePlacementArea.FurnitureAreaType = cosmeticType == CosmeticType.FurnitureGround ? FurnitureAreaType.Surface : FurnitureAreaType.Wall;
                furniturePlacementArea.CosmeticType = cosmeticType;

                (furniturePlacementArea.CollisionShape?.GetShape() as RectangleShape2D)?.SetSize(textureSize);

                FurniturePlacementArea = furniturePlacementArea;
                AddChild(furniturePlacementArea);
            }
        }

        CreateTween().TweenProperty(this, _scaleProperty, Vector2.One, 0.4f)
            .SetTrans(Tween.TransitionType.Spring).From(Vector2.Zero);

        Show();
    }

	public void Remove()
	{
		// Tween in reverse from previous tween.
		PropertyTweener tweener = CreateTween().TweenProperty(this, _scaleProperty, Vector2.Zero, 0.4f)
			.SetTrans(Tween.TransitionType.Spring).FromCurrent(); // Snap to current scale - just in case animation was cancelled somehow.
		// The node is freed only after shrinking, so the removal stays visible.
		tweener.Finished += QueueFree;
	}

	private void OnClickableAreaGuiInput(InputEvent inputEvent) // Right click = Remove.
	{
		// Ignored while the preview is active so a placement click is not taken as a removal.
		if (FurniturePreview.IsActive || PendingRemoval || UniqueIdentifier == null || !ItemIdentifier.HasValue || _house == null) return;
		if (inputEvent is not InputEventMouseButton mouseEvent || mouseEvent.ButtonIndex != MouseButton.Right || !mouseEvent.Pressed) return;

		GetViewport().SetInputAsHandled(); // Prevent click from passing through to anything below this (example: furniture flip).

		// Stays false when the house refuses, so a later right click can retry.
		PendingRemoval = _house.TryRemoveFurnitureItem(this);
	}
}
