/// <summary>
/// Declares the widow staff recipe, consuming one BasicStaff, the output of the basic staff recipe
/// and here flagged IsUnique, plus one crystal spool.
/// </summary>
public class WidowStaffCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.WidowStaffCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.BasicStaff,
            RequiredQuantity = 1,
            IsUnique = true,
        },
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.CrystalSpool,
            RequiredQuantity = 1,
            IsUnique = false,
        },
    ],
    10000,
    ItemIdentifier.WidowStaff,
    1
    );
