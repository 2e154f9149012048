// Stand-in for the game server: what a character's goods need beyond its inventories: the chests
// it has opened, its area effect cooldowns, and taking items out of its slots.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server;

public sealed partial class Character
{
    /// <summary>The chests opened since the last refresh, as "map/chest".</summary>
    public readonly HashSet<string> OpenedChests = new();

    /// <summary>When each area effect that the character placed may be placed again.</summary>
    public readonly Dictionary<AreaEffectIdentifier, DateTime> AreaEffectCooldowns = new();

    /// <summary>
    /// Takes a quantity out of a slot: the stack shrinks, and a slot left empty (or a unique item)
    /// is cleared; returns false, changing nothing, when the slot holds less.
    /// </summary>
    public static bool TakeFrom(IList<Item> slots, int index, int quantity)
    {
        if (index < 0 || index >= slots.Count || slots[index] is not { } item || quantity < 1) return false;

        var held = Quantity(item) ?? 1;
        if (held < quantity) return false;

        slots[index] = held == quantity ? null : ItemData.GenerateItem(item.Identifier, held - quantity, item.IsIndestructible);
        return true;
    }

    /// <summary>How many of a stackable item the inventory of its category holds.</summary>
    public int CountOf(ItemIdentifier identifier, InventoryCategory category) =>
        InventoryOf(category).Where(item => item?.Identifier == identifier).Sum(item => Quantity(item) ?? 1);

    /// <summary>Takes a quantity of a stackable item out of its inventory, first slots first; returns the slots changed.</summary>
    public List<int> TakeItem(ItemIdentifier identifier, InventoryCategory category, int quantity)
    {
        var slots = InventoryOf(category);
        var changed = new List<int>();
        for (var i = 0; i < slots.Count && quantity > 0; i++)
        {
            if (slots[i]?.Identifier != identifier) continue;

            var taken = Math.Min(quantity, Quantity(slots[i]) ?? 1);
            TakeFrom(slots, i, taken);
            quantity -= taken;
            changed.Add(i);
        }

        return changed;
    }
}
