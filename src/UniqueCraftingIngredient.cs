using MemoryPack;

[MemoryPackable]
public partial record UniqueCraftingIngredient
{
    public int IngredientIndex;              // The index in the recipe's ingredient array
    public ItemIdentifier ItemIdentifier;    // The item type
    public string UniqueIdentifier;          // The unique ID of the item instance
    public int InventorySlotIndex;           // The inventory slot the item comes from

    /// <summary>
    /// MemoryPack deserializes through this constructor, so each parameter name must keep matching
    /// a member name.
    /// </summary>
    public UniqueCraftingIngredient(ItemIdentifier itemIdentifier, string uniqueIdentifier, int ingredientIndex, int inventorySlotIndex)
    {
        ItemIdentifier = itemIdentifier;
        UniqueIdentifier = uniqueIdentifier;
        IngredientIndex = ingredientIndex;
        InventorySlotIndex = inventorySlotIndex;
    }
}
