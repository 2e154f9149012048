/// <summary>
/// Declares the medium mana potion recipe, requiring ten glass bottles and five toad tongues, with
/// MediumManaPotion as product and 10 and 10 as the remaining base arguments.
/// </summary>
public class MediumManaPotionCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.MediumManaPotionCraftingRecipe,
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
            RequiredQuantity = 5,
            IsUnique = false,
        },
    ],
    10,
    ItemIdentifier.MediumManaPotion,
    10
    );
