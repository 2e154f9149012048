/*
 * Shows one recipe ingredient with its icon and tooltip; stackable ingredients show a quantity,
 * while other items become unique requirements whose icon stays faded until a matching equipment
 * item is dropped. Drops are accepted only from the inventory, only while this slot's recipe is
 * the panel's selected recipe, and only when the item identifier matches. A drop forwards the
 * item's unique identifier and source inventory index to the panel and raises an event. Selecting
 * any recipe or completing crafting fades unique requirement icons again.
 */
using Godot;

public partial class CraftingRecipeSlot : PanelContainer
{
	private CraftingPanel _craftingPanel;
	private ItemIdentifier _craftingRecipeIdentifier;
	/// <summary>
	/// Stays null until SetItemData receives an index; while null, drops are refused.
	/// </summary>
	private int? _index;

	private bool _isUniqueRequirement;
	private ItemIdentifier _itemIdentifier;
	
	private UserInterface _userInterface;
	
	#region Godot Node References

	[Export]
	private Label _itemQuantity;
	[Export]
	private TextureRect _itemSymbol;

	#endregion


	public override void _Ready()
	{
		_craftingPanel = GetNode<CraftingPanel>(NodePaths.CraftingPanel);
		_userInterface = GetNode<UserInterface>(NodePaths.UserInterface);
		_userInterface.CraftingCompleted += OnCraftingCompleted;
		
		Events.CraftingRecipeSelected += OnCraftingRecipeSelected;
	}

	public override void _ExitTree()
    {
	    // If _Ready never ran, nothing was subscribed, so there is nothing to remove.
	    if (_userInterface == null)
			return;

	    Events.CraftingRecipeSelected -= OnCraftingRecipeSelected;
		_userInterface.CraftingCompleted -= OnCraftingCompleted;
    }

	public override bool _CanDropData(Vector2 position, Variant data)
	{
		if (!_index.HasValue)
			return false;

		if (_craftingPanel?.SelectedCraftingRecipe?.Identifier != _craftingRecipeIdentifier)
			return false;

		if (data.AsGodotObject() is not ItemDragData itemDragData || 
		    itemDragData.DragSource != DragSource.Inventory ||
            itemDragData.Item is not EquipmentItem)
            return false;

        return itemDragData.Item.Identifier == _itemIdentifier;
    }

	public override void _DropData(Vector2 atPosition, Variant data)
    {
	    if (!_index.HasValue)
			return;
	    
	    // Index is the dragged item's source slot; without it the drop is ignored.
	    var itemSlotDragData = data.As<ItemDragData>();
        
        if (!itemSlotDragData.Index.HasValue || itemSlotDragData.Item is not EquipmentItem equipmentItem)
	        return;
		
		_craftingPanel?.SetUniqueIngredient(_index.Value, equipmentItem.Identifier, equipmentItem.UniqueIdentifier, itemSlotDragData.Index.Value);
		_itemSymbol?.SetSelfModulate(Colors.White);
		Events.InvokePlayerCraftingUniqueRequirementFilled(equipmentItem.Identifier, equipmentItem.UniqueIdentifier);
    }

	public void SetItemData(ItemIdentifier craftingRecipeIdentifier, ItemIdentifier itemIdentifier, int quantity, int? index)
	{
		_craftingRecipeIdentifier = craftingRecipeIdentifier;
		_index = index;
		
		// An identifier that produces no item leaves the slot blank, although the recipe
		// identifier and index are already stored.
		var item = ItemData.GenerateItem(itemIdentifier);
		if (item == null)
			return;
		
		_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(itemIdentifier));
		SetTooltipText(ItemDisplayHandler.GetItemLabel(itemIdentifier));

		if (item is IStackable)
		{
			_itemQuantity?.SetText($"{quantity}");
			_itemQuantity?.Show();
		}
		else // If item is equipment, etc..
		{
			// Only non-stackable items set _itemIdentifier, so _CanDropData can match only these
			// requirements.
			_itemQuantity?.Hide();
			_itemSymbol?.SetSelfModulate(Global.Transparent);
			_itemIdentifier = item.Identifier;
			_isUniqueRequirement = true;
		}
	}
	
	private void OnCraftingRecipeSelected(CraftingRecipeItem craftingRecipe)
	{
		if (_isUniqueRequirement)
			_itemSymbol?.SetSelfModulate(Global.Transparent);
	}

	private void OnCraftingCompleted()
	{
		if (_isUniqueRequirement)
			_itemSymbol?.SetSelfModulate(Global.Transparent);
	}
}
