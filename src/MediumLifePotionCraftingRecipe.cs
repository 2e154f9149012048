/// <summary>
/// Declares the medium life potion recipe, requiring ten glass bottles and eight snail goop, with
/// MediumLifePotion as product and 100 and 10 as the remaining base arguments.
/// </summary>
public class MediumLifePotionCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.MediumLifePotionCraftingRecipe,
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
            RequiredQuantity = 8,
            IsUnique = false,
        },
    ],
    100,
    ItemIdentifier.MediumLifePotion,
    10
    );
