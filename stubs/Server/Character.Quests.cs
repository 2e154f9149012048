// Stand-in for the game server: what a character's quest objectives count (the items it holds, its
// spell levels), handing collected items in, and whether rewards fit into its inventories.
using System.Collections.Generic;
using System.Linq;

namespace Server;

public sealed partial class Character
{
    /// <summary>How many of an item the character holds: stacks add up, a unique item counts one.</summary>
    public int Held(ItemIdentifier identifier) => InventoryOf(CategoryOf(identifier))
        .Where(item => item?.Identifier == identifier).Sum(item => Quantity(item) ?? 1);

    /// <summary>
    /// Counts the objectives that follow the character's state: collected items and spell levels
    /// (kills are counted as they happen). Returns whether a progress changed.
    /// </summary>
    public bool CountObjectives(List<QuestObjective> objectives)
    {
        var changed = false;
        foreach (var objective in objectives)
        {
            var progress = objective switch
            {
                CollectItemObjective collect => Held(collect.ItemIdentifier),
                SpellObjective spell => SpellLevels.GetValueOrDefault(spell.SpellIdentifier),
                _ => objective.Progress,
            };
            if (System.Math.Min(progress, objective.MaxProgress) == objective.Progress) continue;

            objective.SetProgress(progress);
            changed = true;
        }

        return changed;
    }

    /// <summary>Takes up to a quantity of an item out of the inventory; returns the slots changed.</summary>
    public List<int> Remove(ItemIdentifier identifier, int quantity)
    {
        var slots = InventoryOf(CategoryOf(identifier));
        var changed = new List<int>();
        for (var i = 0; i < slots.Count && quantity > 0; i++)
        {
            if (slots[i]?.Identifier != identifier) continue;

            var held = Quantity(slots[i]) ?? 1;
            var taken = System.Math.Min(held, quantity);
            slots[i] = held > taken ? ItemData.GenerateItem(identifier, held - taken, slots[i].IsIndestructible) : null;
            quantity -= taken;
            changed.Add(i);
        }

        return changed;
    }

    /// <summary>
    /// Whether all the items would fit into the inventories once the given items are taken out
    /// (tried on a copy of them); returns the first that doesn't fit, or null.
    /// </summary>
    public Item Misfit(IEnumerable<(ItemIdentifier Identifier, int Quantity)> taken, IEnumerable<Item> added)
    {
        var copy = new Character();
        foreach (var category in new[] { InventoryCategory.Consumables, InventoryCategory.Cosmetics, InventoryCategory.Equipment, InventoryCategory.Miscellaneous })
        {
            var from = InventoryOf(category);
            var to = copy.InventoryOf(category);
            for (var i = 0; i < from.Count; i++) to[i] = from[i];
        }

        foreach (var (identifier, quantity) in taken) copy.Remove(identifier, quantity);
        return added.FirstOrDefault(item => copy.AddItem(item) == null);
    }

    public static InventoryCategory CategoryOf(ItemIdentifier identifier) => InventoryData.GetInventoryCategoryByItem(ItemData.GenerateItem(identifier));
}
