/// <summary>
/// An item describing a recipe: its required inputs and currency cost, paired with the identifier
/// and quantity of the item it produces. All fields are set once in the constructor, and the
/// requirements array is stored as passed.
/// </summary>
public class CraftingRecipeItem : Item
{
	public readonly CraftingRecipeRequirement[] Requirements;
	public readonly ItemIdentifier ResultingItemIdentifier;
	public readonly int ResultingItemQuantity;
	public readonly int RequiredCurrency;

	public CraftingRecipeItem(ItemIdentifier identifier, CraftingRecipeRequirement[] requirements, int requiredCurrency, ItemIdentifier resultingItemIdentifier, int resultingItemQuantity)
	{
		Identifier = identifier;
		Requirements = requirements;
		RequiredCurrency = requiredCurrency;
		ResultingItemIdentifier = resultingItemIdentifier;
		ResultingItemQuantity = resultingItemQuantity;
	}
}
