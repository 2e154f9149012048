/*
 * Shows an item drop as an icon at double size and builds an item tooltip for the player node when
 * Godot requests a custom tooltip.
 */
using Godot;

public partial class EnemyDropPreview : TextureRect
{
	ItemIdentifier? _itemIdentifier;

	public void DisplayDrop(ItemIdentifier itemIdentifier)
	{
		_itemIdentifier = itemIdentifier;

		SetTexture(ItemDisplayHandler.GetItemIcon(itemIdentifier, CosmeticColor.None));
		// The minimum size is twice the texture size, so a 16x16 icon reserves 32x32.
		SetCustomMinimumSize(Texture.GetSize() * 2.0f);
		Show();
	}

	public override GodotObject _MakeCustomTooltip(string forText)
	{
		return TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _itemIdentifier, CosmeticColor.None);
	}
}
