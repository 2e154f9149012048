// Stand-in for the game server: the merchants' stock and purchases, and crafting from known
// recipes. The general merchants sell the client's own general stock (MerchantInventoryItems) and
// the recipes the client has; prices the client does not hold are this stand-in's choice.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using MemoryPack;

namespace Server;

public sealed partial class RpcHandler
{
    private const int RecipePrice = 200;
    private const int FurniturePrice = 150;
    private const int CosmeticPremiumPrice = 100;

    /// <summary>What the general merchants sell of the client's own data.</summary>
    private static readonly MerchantInventoryItem[] GeneralStock =
        [MerchantInventoryItems.SmallLifePotion, MerchantInventoryItems.SmallManaPotion, MerchantInventoryItems.ReturnItem];

    /// <summary>
    /// What the merchants of a map sell, by the NPCs its scene holds: general merchants the general
    /// stock and the recipes, cosmetics merchants the cosmetics (for premium currency), furniture
    /// merchants the furniture.
    /// </summary>
    private Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>> MerchantItems(MapIdentifier map)
    {
        var recipes = Enum.GetValues<ItemIdentifier>().Where(id => (int)id is >= 200 and < 300 && ItemData.GenerateItem(id) is CraftingRecipeItem).Select(id => new MerchantInventoryItem(id, 1, RecipePrice)).ToList();
        var cosmetics = ItemData.CosmeticTypeLookup.Where(c => CosmeticCategory(c.Value) != null).ToList();

        var stock = new Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>>();
        foreach (var npc in _world.MapScene(map)?.Npcs ?? [])
        {
            stock[npc.Identifier] = NpcData.GetNpcTemplate(npc.Identifier)?.NpcType switch
            {
                NpcType.GeneralMerchant => new() { [MerchantInventoryCategory.General] = GeneralStock.ToList(), [MerchantInventoryCategory.CraftingRecipes] = recipes },
                NpcType.CosmeticsMerchant => cosmetics.Where(c => !CosmeticData.IsFurnitureType(c.Value)).GroupBy(c => CosmeticCategory(c.Value).Value)
                    .ToDictionary(g => g.Key, g => g.Select(c => new MerchantInventoryItem(c.Key, 1, CosmeticPremiumPrice, isPremium: true)).ToList()),
                NpcType.FurnitureMerchant => new() { [MerchantInventoryCategory.Furniture] = cosmetics.Where(c => CosmeticData.IsFurnitureType(c.Value)).Select(c => new MerchantInventoryItem(c.Key, 1, FurniturePrice)).ToList() },
                _ => null,
            };
            if (stock[npc.Identifier] == null) stock.Remove(npc.Identifier);
        }

        return stock;
    }

    private static MerchantInventoryCategory? CosmeticCategory(CosmeticType type) => type switch
    {
        CosmeticType.Headwear => MerchantInventoryCategory.Headwear,
        CosmeticType.Top => MerchantInventoryCategory.Tops,
        CosmeticType.Bottom => MerchantInventoryCategory.Bottoms,
        CosmeticType.Shoes or CosmeticType.Gloves => MerchantInventoryCategory.GlovesShoes,
        CosmeticType.EyeAccessory or CosmeticType.EarAccessory or CosmeticType.FaceAccessory => MerchantInventoryCategory.Accessories,
        CosmeticType.Weapon => MerchantInventoryCategory.Weapons,
        _ when CosmeticData.IsFurnitureType(type) => MerchantInventoryCategory.Furniture,
        _ => null,
    };

    /// <summary>
    /// A purchase of bundles of the item at an index of a merchant's category, paid in currency or
    /// premium currency; the item (or the recipe) is the player's, or the failure says why not.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerMerchantPurchaseRequest(int merchantIdentifier, int category, int itemIdentifier, int index, int bundleQuantity, int cosmeticColor)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var list = MerchantItems(character.Map).GetValueOrDefault((NpcIdentifier)merchantIdentifier)?.GetValueOrDefault((MerchantInventoryCategory)category);
        var identifier = (ItemIdentifier)itemIdentifier;
        var color = (CosmeticColor)cosmeticColor;
        if (list == null || index < 0 || index >= list.Count || list[index].ItemIdentifier != identifier || bundleQuantity < 1
            || color != CosmeticColor.None && !list[index].CosmeticColors.Contains(color) || character.CraftingRecipes.ContainsKey(identifier))
        {
            PurchaseFailed(session, PurchaseFailureReason.InvalidItem);
            return;
        }

        var stock = list[index];
        var price = stock.RequiredCurrency * bundleQuantity;
        if ((stock.IsPremium ? character.PremiumCurrency : character.Currency) < price)
        {
            PurchaseFailed(session, stock.IsPremium ? PurchaseFailureReason.InsufficientPremiumCurrency : PurchaseFailureReason.InsufficientCurrency);
            return;
        }

        var quantity = stock.BundleSize * bundleQuantity;
        var item = ItemData.GenerateItem(identifier, quantity, false, color);
        if (item is CraftingRecipeItem)
        {
            character.CraftingRecipes[identifier] = 1;
            Send(session, "ReceivePlayerCraftingRecipeAdded", itemIdentifier);
        }
        else if (character.AddItem(item) is { } slots) SendSlots(session, InventoryData.GetInventoryCategoryByItem(item), slots);
        else
        {
            PurchaseFailed(session, PurchaseFailureReason.InsufficientInventoryCapacity);
            return;
        }

        if (stock.IsPremium)
        {
            character.PremiumCurrency -= price;
            Send(session, "ReceivePlayerPremiumCurrencyChanged", -price);
        }
        else
        {
            character.Currency -= price;
            Send(session, "ReceivePlayerCurrencyChanged", -price);
        }

        Send(session, "ReceivePlayerMerchantItemPurchased", itemIdentifier, quantity);
    }

    private void PurchaseFailed(Session session, PurchaseFailureReason reason) => Send(session, "ReceivePlayerMerchantItemPurchaseFailed", (int)reason);

    /// <summary>
    /// Crafts a quantity of a known recipe: its currency and materials for each, and the chosen
    /// unique items for its unique requirements, give the resulting items.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerItemCraftingInitiated(int recipeIdentifier, int quantity, byte[] serializedUniqueIngredients)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var ingredients = MemoryPackSerializer.Deserialize<List<UniqueCraftingIngredient>>(serializedUniqueIngredients) ?? [];
        var recipe = character.CraftingRecipes.ContainsKey((ItemIdentifier)recipeIdentifier) ? ItemData.GenerateItem((ItemIdentifier)recipeIdentifier) as CraftingRecipeItem : null;
        var result = recipe == null || quantity < 1 ? null : ItemData.GenerateItem(recipe.ResultingItemIdentifier, recipe.ResultingItemQuantity * quantity);
        var uniques = recipe?.Requirements.Select((requirement, i) => (requirement, i)).Where(r => r.requirement.IsUnique)
            .Select(r => UniqueSlot(character, r.requirement.ItemIdentifier, ingredients.FirstOrDefault(u => u.IngredientIndex == r.i))).ToList();

        if (result == null || (uniques.Count > 0 || result is EquipmentItem) && quantity != 1
            || character.Currency < recipe.RequiredCurrency * quantity || uniques.Any(u => u.Slot < 0) || uniques.Distinct().Count() != uniques.Count
            || recipe.Requirements.Any(r => !r.IsUnique && character.CountOf(r.ItemIdentifier, InventoryCategory.Miscellaneous) < r.RequiredQuantity * quantity))
        {
            Send(session, "ReceivePlayerCraftingCompleted", false);
            return;
        }

        // The unique ingredients leave first, so the result may take their room.
        var taken = uniques.Select(u => (u.Category, u.Slot, Item: character.InventoryOf(u.Category)[u.Slot])).ToList();
        foreach (var (category, slot, _) in taken) character.InventoryOf(category)[slot] = null;

        var resultCategory = InventoryData.GetInventoryCategoryByItem(result);
        if (character.AddItem(result) is not { } resultSlots)
        {
            foreach (var (category, slot, item) in taken) character.InventoryOf(category)[slot] = item;
            Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)resultCategory);
            Send(session, "ReceivePlayerCraftingCompleted", false);
            return;
        }

        foreach (var (category, slot, _) in taken) SendSlots(session, category, [slot]);
        foreach (var requirement in recipe.Requirements.Where(r => !r.IsUnique))
            SendSlots(session, InventoryCategory.Miscellaneous, character.TakeItem(requirement.ItemIdentifier, InventoryCategory.Miscellaneous, requirement.RequiredQuantity * quantity));
        SendSlots(session, resultCategory, resultSlots);

        character.Currency -= recipe.RequiredCurrency * quantity;
        Send(session, "ReceivePlayerCurrencyChanged", -recipe.RequiredCurrency * quantity);
        Send(session, "ReceivePlayerCraftingCompleted", true);
    }

    /// <summary>Where the chosen unique ingredient of a requirement is (the slot is -1 when it isn't held).</summary>
    private static (InventoryCategory Category, int Slot) UniqueSlot(Character character, ItemIdentifier required, UniqueCraftingIngredient ingredient)
    {
        var category = InventoryData.GetInventoryCategoryByItem(ItemData.GenerateItem(required));
        var slots = character.InventoryOf(category);
        string UniqueIdentifier(Item item) => (item as EquipmentItem)?.UniqueIdentifier ?? (item as CosmeticItem)?.UniqueIdentifier;
        var slot = ingredient == null ? -1 : slots.ToList().FindIndex(item => item?.Identifier == required && UniqueIdentifier(item) == ingredient.UniqueIdentifier);
        return (category, slot);
    }
}
