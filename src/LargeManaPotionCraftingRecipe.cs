/// <summary>
/// Declares the large mana potion recipe, requiring ten glass bottles and three toad tongues, with
/// LargeManaPotion as product and 400 and 10 as the remaining base arguments.
/// </summary>
public class LargeManaPotionCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.LargeManaPotionCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.GlassBottle,
            RequiredQuantity = 10,
            IsUnique = false,
        },
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.ToadTongue,
            RequiredQuantity = 3,
            IsUnique = false,
        },
    ],
    400,
    ItemIdentifier.LargeManaPotion,
    10
    );
