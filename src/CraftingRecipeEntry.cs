/*
 * Builds one row of the crafting list: SetCraftingRecipe fills the resulting-item slot, then adds
 * one ingredient slot per requirement and a currency slot when currency is required. A left click
 * calls Select, which raises the global recipe-selected event unless this recipe is already the
 * panel's selection. Every entry listens to that event and marks itself selected or not, and a
 * selected entry ignores the hover handlers so it stays fully opaque.
 */
using Godot;
using System.Linq;

public partial class CraftingRecipeEntry : PanelContainer
{
	private static readonly PackedScene _craftingRecipeSlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/crafting_panel/crafting_recipe_entry/crafting_recipe_slot/crafting_recipe_slot.tscn", null, ResourceLoader.CacheMode.Reuse);
	private static readonly PackedScene _craftingCurrencySlotScene = ResourceLoader.Load<PackedScene>("res://user_interface/crafting_panel/crafting_recipe_entry/crafting_currency_slot/crafting_currency_slot.tscn", null, ResourceLoader.CacheMode.Reuse);
	private CraftingPanel _craftingPanel;
	private CraftingRecipeItem _craftingRecipe;
	private bool _selected;

	#region Godot Node References

	[Export]
	private FlowContainer _craftingRecipeContainer;
	[Export]
	private ResultingItemSlot _resultingItemSlot;

	#endregion


	public override void _Ready()
	{
		_craftingPanel = GetNode<CraftingPanel>(NodePaths.CraftingPanel);

		Events.CraftingRecipeSelected += OnCraftingRecipeSelected;
	}

	public override void _ExitTree()
	{
		Events.CraftingRecipeSelected -= OnCraftingRecipeSelected;
	}

	public void SetCraftingRecipe(CraftingRecipeItem craftingRecipe)
	{
		_craftingRecipe = craftingRecipe;

		// The result slot is flagged as unique when any requirement is unique.
		_resultingItemSlot?.SetItemData(craftingRecipe.ResultingItemIdentifier, craftingRecipe.ResultingItemQuantity, craftingRecipe.Requirements.Any(r => r.IsUnique));
		
		for (int i = 0; i < craftingRecipe.Requirements.Length; i++)
		{
			var ingredient = craftingRecipe.Requirements[i];
			var slot = _craftingRecipeSlotScene.Instantiate<CraftingRecipeSlot>();
			_craftingRecipeContainer?.AddChild(slot);
			// Passing i lets a unique item dropped on this slot be assigned to the matching
			// requirement position in the panel.
			slot.SetItemData(craftingRecipe.Identifier, ingredient.ItemIdentifier, ingredient.RequiredQuantity, i);
		}

		// A zero or negative cost adds no currency slot.
		if (craftingRecipe.RequiredCurrency > 0)
		{
			var currencySlot = _craftingCurrencySlotScene.Instantiate<CraftingCurrencySlot>();
			_craftingRecipeContainer?.AddChild(currencySlot);
			currencySlot.SetQuantity(craftingRecipe.RequiredCurrency);
		}
	}

	public void Select()
	{
		if (_craftingRecipe == null || _craftingRecipe.Identifier == _craftingPanel?.SelectedCraftingRecipe?.Identifier)
			return;
		
		Events.InvokeCraftingRecipeSelected(_craftingRecipe);
	}

	/// <summary>
	/// Pressed state is not checked, so both press and release of the left button reach Select.
	/// </summary>
	private void OnGuiInput(InputEvent inputEvent)
	{
		if (inputEvent is InputEventMouseButton mouseButtonEvent && 
			mouseButtonEvent.ButtonIndex == MouseButton.Left)
		{
			Select();
		}
	}

	public void OnMouseEntered()
	{
		if (_selected)
			return;
		
		Modulate = Colors.White;
	}

	public void OnMouseExited()
	{
		if (_selected)
			return;
		
		Modulate = Global.Transparent;
	}
	
	/// <summary>
	/// Runs on every entry for each selection: the entry whose identifier matches stays white and
	/// the rest become transparent.
	/// </summary>
	private void OnCraftingRecipeSelected(CraftingRecipeItem craftingRecipe)
	{
		_selected = craftingRecipe.Identifier == _craftingRecipe?.Identifier;
		Modulate = _selected ? Colors.White : Global.Transparent;
	}
}
