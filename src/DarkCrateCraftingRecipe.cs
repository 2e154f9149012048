/// <summary>
/// Declares the dark crate recipe: three logs produce a DarkCrate, with zero passed as the third
/// base argument.
/// </summary>
public class DarkCrateCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.DarkCrateCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.Log,
            RequiredQuantity = 3,
            IsUnique = false,
        },
    ],
    0,
    ItemIdentifier.DarkCrate,
    1
    );
