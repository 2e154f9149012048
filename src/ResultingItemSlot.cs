/*
 * Shows the output item of a crafting recipe: its icon, its total quantity, whether it is valid,
 * and a tooltip built on demand. SetItemData assigns the item and resets the craft count to 1. The
 * increment and decrement methods then change the count. Hover and left-click input are passed on
 * to the owning recipe entry.
 */
using Godot;

public partial class ResultingItemSlot : PanelContainer
{
	[Export] private Label _itemQuantity;
	[Export] private TextureRect _itemSymbol;
	[Export] private TextureRect _invalidIcon;
	[Export] private CraftingRecipeEntry _craftingRecipeEntry;

	/// <summary>
	/// Each tooltip scene is loaded once per type and instantiated again for every tooltip request.
	/// </summary>
	private static readonly PackedScene _itemTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/item_tooltip/item_tooltip.tscn");
	private static readonly PackedScene _equipmentAttributesTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/equipment_attributes_tooltip/equipment_attributes_tooltip.tscn");

	private int _quantityPerRecipe;
	public int Quantity;
	private ItemIdentifier? _itemIdentifier;

    public override GodotObject _MakeCustomTooltip(string forText)
    {
		// No tooltip appears until SetItemData has assigned an item.
		if (!_itemIdentifier.HasValue) { return null; }

        // Items with equipment attributes get the attributes tooltip, which also takes the
        // player's current level. All other items get the plain item tooltip.
        IEquipmentAttributes equipmentAttributesData = ItemData.GetEquipmentAttributes(_itemIdentifier.Value);
		if (equipmentAttributesData != null)
		{
			var equipmentAttributesTooltip = _equipmentAttributesTooltipScene.Instantiate<EquipmentAttributesTooltip>();
			equipmentAttributesTooltip.SetData(_itemIdentifier.Value, equipmentAttributesData, GetNode<Player>(NodePaths.Player).StatHandler.Level);
			return equipmentAttributesTooltip;
		}
		else
		{
			var tooltip = _itemTooltipScene.Instantiate<ItemTooltip>();
			tooltip.SetData(_itemIdentifier.Value);
			return tooltip;
		}
    }

    public void SetItemData(ItemIdentifier itemIdentifier, int quantityPerRecipe, bool hideQuantity)
	{
		_itemIdentifier = itemIdentifier;
		_quantityPerRecipe = quantityPerRecipe;

		_itemQuantity?.SetVisible(!hideQuantity);
		
		_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(itemIdentifier, CosmeticColor.None));
		_itemSymbol?.Show();
		
		SetQuantity(1);
	}

	public void IncrementQuantity() => SetQuantity(Quantity + 1);
	
	public void DecrementQuantity()
	{
		// Decrementing stops at 1, but SetQuantity itself accepts any value.
		if (Quantity <= 1) { return; }
		SetQuantity(Quantity - 1);
	}

	public void DisplayValid(bool valid)
	{
		// An invalid result hides the icon by making it transparent and shows the invalid marker
		// in its place.
		_itemSymbol?.SetSelfModulate(valid ? Colors.White : Global.Transparent);
		_invalidIcon?.SetVisible(!valid);
	}

	public void SetQuantity(int quantity)
	{
		Quantity = quantity;
		// The label shows the total output, e.g. 2 per recipe crafted 3 times shows 6.
		_itemQuantity?.SetText((_quantityPerRecipe * quantity).ToString());
	}
	
	private void OnMouseEntered() => _craftingRecipeEntry?.OnMouseEntered();

	private void OnMouseExited() => _craftingRecipeEntry?.OnMouseExited();
	
	private void OnGuiInput(InputEvent inputEvent)
	{
		// Only mouse button events for the left button select the recipe; all other input is
		// ignored.
		if (inputEvent is not InputEventMouseButton eventMouseButton ||
			eventMouseButton.ButtonIndex != MouseButton.Left) { return; }
		
		_craftingRecipeEntry?.Select();
	}
}
