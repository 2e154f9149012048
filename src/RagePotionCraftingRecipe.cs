/// <summary>
/// Declares the rage potion recipe: one grand boar hoof plus three glass bottles produce a
/// RagePotion, with zero and 3 as the other base arguments.
/// </summary>
public class RagePotionCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.RagePotionCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.GrandBoarHoof,
            RequiredQuantity = 1,
            IsUnique = false,
        },
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.GlassBottle,
            RequiredQuantity = 3,
            IsUnique = false,
        },
    ],
    0,
    ItemIdentifier.RagePotion,
    3
    );
