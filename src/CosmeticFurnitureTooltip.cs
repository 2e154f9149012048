/*
 * Fills a furniture item's tooltip when the node enters the tree. The name label is always set,
 * but the texture rect is sized and filled only if a furniture texture is found.
 */
using Godot;

/// <summary>
/// Represents a custom tooltip for cosmetic furniture redemption items.
/// </summary>
public partial class CosmeticFurnitureTooltip : VBoxContainer
{
	// Public
	public ItemIdentifier? ItemIdentifier;

	// Private
	[Export] private TextureRect? _itemTexture;
	[Export] private Label? _itemName;
	
	public override void _Ready()
	{
		if (ItemIdentifier is null)
		{
			return;
		}

		_itemName?.SetText(ItemDisplayHandler.GetItemLabel(ItemIdentifier.Value, CosmeticColor.None));
		
		Texture2D? furnitureTexture = ItemDisplayHandler.GetFurnitureTexture(ItemIdentifier.Value);
		if (furnitureTexture is null)
		{
			return;
		}
		
		// The minimum size is twice the texture's pixel size, so the icon is drawn at double
		// scale.
		_itemTexture?.SetCustomMinimumSize(furnitureTexture.GetSize() * 2f);
		_itemTexture?.SetTexture(furnitureTexture);

	}
}
