/*
 * Displays a required currency amount in its label, skipping when unassigned.
 */
using Godot;

public partial class CraftingCurrencySlot : Control
{
	#region Godot Node References

	[Export]
	private Label _quantityLabel;

	#endregion

	public void SetQuantity(int quantity)
	{
		_quantityLabel?.SetText($"{quantity}");
	}
}
