/*
 * Holds the player's known crafting recipes keyed by item, each single addition stored with value
 * 1, and raises an event on bulk replace or add.
 */
using System.Collections.Generic;

public class PlayerCraftingRecipeHandler
{
    public Dictionary<ItemIdentifier, int> CraftingRecipes { get; private set; } = new();

    public void SetRecipes(Dictionary<ItemIdentifier, int> craftingRecipes)
    {
        CraftingRecipes = craftingRecipes;

        Events.InvokePlayerCraftingRecipesUpdated(craftingRecipes);
    }

    public void AddRecipe(ItemIdentifier itemIdentifier)
    {
        // Dictionary.Add throws if the recipe is already known.
        CraftingRecipes.Add(itemIdentifier, 1);

        Events.InvokePlayerCraftingRecipeAdded(itemIdentifier);
    }
}
