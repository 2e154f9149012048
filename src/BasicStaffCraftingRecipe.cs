/// <summary>
/// Declares the basic staff recipe: a CraftingRecipeItem with one requirement, two logs, producing
/// a BasicStaff.
/// </summary>
public class BasicStaffCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.BasicStaffCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.Log,
            RequiredQuantity = 2,
            IsUnique = false,
        },
    ],
    100,
    ItemIdentifier.BasicStaff,
    1
    );
