using Godot;

public partial class InventoryPage : Control
{
	[Export] private BookPanel _bookPanel = null!;
	[Export] private ConsumablesInventory _consumablesInventory = null!;
	[Export] private EquipmentInventory _equipmentInventory = null!;
	[Export] private CosmeticsInventory _cosmeticsInventory = null!;
	[Export] private MiscellaneousInventory _miscellaneousInventory = null!;

	public override void _Ready()
	{
		if (_bookPanel != null) _bookPanel.ActiveTabSet += OnActiveTabSet;
	}

	private void OnActiveTabSet(BookPanel.Tab tab)
	{
		// Shown only while the book's inventory tab is the active one.
		SetVisible(tab == BookPanel.Tab.Inventory);
	}
}
