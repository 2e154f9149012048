/// <summary>
/// Declares the large life potion recipe, requiring ten glass bottles and five snail goop, with
/// LargeLifePotion as product and 400 and 10 as the remaining base arguments.
/// </summary>
public class LargeLifePotionCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.LargeLifePotionCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.GlassBottle,
            RequiredQuantity = 10,
            IsUnique = false,
        },
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.SnailGoop,
            RequiredQuantity = 5,
            IsUnique = false,
        },
    ],
    400,
    ItemIdentifier.LargeLifePotion,
    10
    );
