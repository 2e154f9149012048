
/// <summary>
/// Visual helper kinds: SpellsPageHelper is 0 and InventoryPageHelper is 1.
/// </summary>
public enum VisualHelper
{
	SpellsPageHelper,
	InventoryPageHelper
}
