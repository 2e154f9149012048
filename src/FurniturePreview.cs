using Godot;

public partial class FurniturePreview : Sprite2D
{
	/// <summary>
	/// Preview anchor whose collision is moved per cosmetic type, so overlap tests run from the
	/// bottom or top middle of the texture rather than its center.
	/// </summary>
	[Export] private CollisionShape2D? _areaAnchorCollision;
	[Export] private Area2D? _areaAnchor;

    // ------ Node colors ------

	private static readonly Color _invalidPlacementColor = new(1, 0, 0, 0.4f); // Red.
	private static readonly Color _validPlacementColor = new(0, 1, 0, 0.4f); // Green.

    // ------ Variables ------

	public static bool IsActive { get; private set; }

	private bool _canPlace = false;
	private bool _flipped = false;

	private CosmeticItem? _furnitureItem;
	/// <summary>
	/// Counts valid areas rather than using a bool, so leaving one of two overlapping areas keeps
	/// placement allowed.
	/// </summary>
	private int _validAreaCount = 0; // Keep track of how many "furniture placement areas" the preview is in.

	private static readonly NodePath _scaleProperty = Node2D.PropertyName.Scale;

    // ------ Signals ------

    public override void _Ready()
    {
		ZIndex = 5;
		SetSelfModulate(_invalidPlacementColor); // Default to invalid.

		// Starts hidden with processing and input off; only DisplayItem turns them back on.
		Disable();
    }

    public override void _Process(double delta)
	{
		SetGlobalPosition(GetGlobalMousePosition());
	}

	public override void _Input(InputEvent inputEvent)
    {
        if (inputEvent.IsActionPressed(Actions.Exit)) // Cancel!
		{
			Disable();
			Events.InvokeFurniturePreviewCancelled();
		}

		// Exit is handled above without returning, so the same event still falls through to the
		// mouse checks.
		if (inputEvent is not InputEventMouseButton mouseEvent) return;
		bool pressed = mouseEvent.IsPressed();

		switch (mouseEvent.ButtonIndex) 
		{
			case MouseButton.Left: // Place item.
				// _canPlace is true only while at least one valid area overlaps; AttemptPlaceItem
				// checks the count again.
				if (pressed && _canPlace) AttemptPlaceItem();
				break;
			case MouseButton.Right: // Flip.
				if (!pressed) break;
				_flipped = !_flipped;
				// Starting from the current scale lets a flip pressed mid-tween reverse smoothly
				// instead of snapping.
				CreateTween().TweenProperty(this, _scaleProperty, _flipped ? new Vector2(-1, 1) : Vector2.One, 0.3f)
					.SetTrans(Tween.TransitionType.Spring).From(GetScale());
				break;
		}
    }

	public void DisplayItem(CosmeticItem cosmeticItem)
	{
		_furnitureItem = cosmeticItem;

		// Grab texture + set base collision shape based on texture.
		Texture2D? texture = ItemDisplayHandler.GetFurnitureTexture(cosmeticItem.Identifier);
		// With no texture the preview stays disabled, so nothing is shown and input is ignored.
		if (texture == null) return;

		SetCollisionOffset(cosmeticItem.CosmeticType, texture.GetSize()); // Set collision size.

		SetTexture(texture);

		SetProcess(true);
		SetProcessInput(true);

		_areaAnchor?.SetMonitoring(true);

		SetGlobalPosition(GetGlobalMousePosition()); // Update position to avoid a single frame where the preview is at the origin.

		Input.SetMouseMode(Input.MouseModeEnum.Hidden); // Hide cursor.

		IsActive = true;
		Show();
	}

	private void SetCollisionOffset(CosmeticType cosmeticType, Vector2 textureSize)
	{
		switch (cosmeticType)
		{
			case CosmeticType.FurnitureGround or CosmeticType.FurnitureSurface or CosmeticType.FurnitureWall:
				// Sprite is centered, so for a 64x32 texture the anchor sits at (0, 16), the
				// bottom middle.
				_areaAnchorCollision?.SetPosition(new Vector2(0, textureSize.Y / 2)); // Set anchor at bottom middle of the texture.
				break;
			case CosmeticType.FurnitureCeiling:
				_areaAnchorCollision?.SetPosition(new Vector2(0, -textureSize.Y / 2)); // Set anchor at top middle of the texture.
				break;
		}
	}

	private void Disable() // Reset + hide.
	{
		// The counter is reset because monitoring stops and no exit callbacks arrive for areas
		// still overlapped.
		_validAreaCount = 0;
		Hide();
		_areaAnchor?.SetMonitoring(false);
		SetProcess(false);
		SetProcessInput(false);

		// Virtual cursor.
		Input.SetMouseMode(Input.MouseModeEnum.Visible);

		IsActive = false;
	}

	private void AttemptPlaceItem()
	{
		if (_validAreaCount < 1 || _furnitureItem == null) return;

		Events.InvokeFurnitureItemPlacementInitiated(_furnitureItem, GetPosition(), _flipped); // Notify house, request that the item be placed.
		Disable();
	}

	private void OnAreaEntered(Area2D area)
	{
		if (_furnitureItem == null || area is not FurniturePlacementArea furnitureArea) return;

		if (CosmeticData.IsValidPlacementArea(_furnitureItem.CosmeticType, furnitureArea.FurnitureAreaType))
			_validAreaCount++;

		// Only the 0 to 1 transition recolors; further valid areas keep the count above 1 and
		// change nothing.
		if (_validAreaCount == 1) // Valid...
		{
			_canPlace = true;
			SetSelfModulate(_validPlacementColor);
		}
	}

	private void OnAreaExited(Area2D area)
	{
		if (_furnitureItem == null || area is not FurniturePlacementArea furnitureArea) return;

		if (CosmeticData.IsValidPlacementArea(_furnitureItem.CosmeticType, furnitureArea.FurnitureAreaType))
			_validAreaCount = Mathf.Max(_validAreaCount - 1, 0);

		if (_validAreaCount == 0) // Invalid...
		{
			_canPlace = false;
			SetSelfModulate(_invalidPlacementColor);
		}
	}
}
