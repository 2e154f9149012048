/// <summary>
/// Declares the leather gloves recipe, whose single requirement of eight leather produces
/// LeatherGloves, with 1000 as third argument.
/// </summary>
public class LeatherGlovesCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.LeatherGlovesCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.Leather,
            RequiredQuantity = 8,
            IsUnique = false,
        },
    ],
    1000,
    ItemIdentifier.LeatherGloves,
    1
    );
