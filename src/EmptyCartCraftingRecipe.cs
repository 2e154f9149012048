/// <summary>
/// Declares the empty cart recipe as a CraftingRecipeItem whose requirement list holds two entries,
/// ten logs and three iron bars, and whose product is an EmptyCart.
/// </summary>
public class EmptyCartCraftingRecipe() : CraftingRecipeItem(
    ItemIdentifier.EmptyCartCraftingRecipe,
    [
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.Log,
            RequiredQuantity = 10,
            IsUnique = false,
        },
        new CraftingRecipeRequirement()
        {
            ItemIdentifier = ItemIdentifier.IronBar,
            RequiredQuantity = 3,
            IsUnique = false,
        },
    ],
    0,
    ItemIdentifier.EmptyCart,
    1
    );
