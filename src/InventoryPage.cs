/*
 * Shows this page only while the linked book panel reports Inventory as its active tab.
 */
using Godot;

public partial class InventoryPage : Control
{
	[Export] private BookPanel _bookPanel = null!;

	public override void _Ready()
	{
		if (_bookPanel != null) _bookPanel.ActiveTabSet += OnActiveTabSet;
	}

	private void OnActiveTabSet(BookPanel.Tab tab)
	{
		SetVisible(tab == BookPanel.Tab.Inventory);
	}
}
