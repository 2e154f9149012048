/// <summary>
/// Declares the light crate recipe: three logs produce a LightCrate, matching the dark crate recipe
/// except for its identifiers.
/// </summary>
public class LightCrateCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.LightCrateCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.Log,
            RequiredQuantity = 3,
            IsUnique = false,
        },
    ],
    0,
    ItemIdentifier.LightCrate,
    1
    );
