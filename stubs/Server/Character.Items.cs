// Stand-in for the game server: putting items into a character's inventories, and the set a new
// character starts with (chosen from the game's own items).
using System.Collections.Generic;
using System.Linq;

namespace Server;

public sealed partial class Character
{
    private bool _started;

    /// <summary>On first entering the world: full life and mana, and a starting set of items.</summary>
    public void EnsureStartingState()
    {
        if (_started) return;
        _started = true;

        foreach (var (identifier, quantity) in new[]
                 {
                     (ItemIdentifier.SmallLifePotion, 10), (ItemIdentifier.SmallManaPotion, 10), (ItemIdentifier.PortableCampfire, 2),
                     (ItemIdentifier.LifeSpiritFragmentGradeF, 2), (ItemIdentifier.BasicStaff, 1), (ItemIdentifier.BasicClothHeadwear, 1),
                     (ItemIdentifier.LeatherHelmet, 1), (ItemIdentifier.StrawHat, 1), (ItemIdentifier.Log, 5), (ItemIdentifier.Cloth, 5),
                 })
            AddItem(ItemData.GenerateItem(identifier, quantity, identifier == ItemIdentifier.BasicStaff));

        // The first staff is indestructible, as the first quest (FirstSpell) gives it; two grade F
        // spirit fragments fit the starting headwear's enhancement slot.
        var headwearSlot = EquipmentInventory.First(e => e?.Identifier == ItemIdentifier.BasicClothHeadwear).Slots[0];
        AddItem(ItemData.GenerateItem(System.Enum.GetValues<ItemIdentifier>().First(id => EquipmentData.GetEnhancementGradeByIdentifier(id) == EnhancementGrade.F &&
            EquipmentData.GetEnhancementAttributeByItemIdentifier(id) == headwearSlot.Attribute), 2));

        // Two stacks of stones, as withdrawing from storage into chosen slots leaves them.
        for (var i = 0; i < 2; i++) Miscellaneous[Miscellaneous.IndexOf(null)] = (MiscellaneousItem)ItemData.GenerateItem(ItemIdentifier.Stone, 5);

        Life = MaxLife;
        Mana = MaxMana;
    }

    /// <summary>The inventory of the item's category.</summary>
    public IList<Item> InventoryOf(InventoryCategory category) => category switch
    {
        InventoryCategory.Consumables => new SlotView<ConsumableItem>(Consumables),
        InventoryCategory.Cosmetics => new SlotView<CosmeticItem>(CosmeticsInventory),
        InventoryCategory.Equipment => new SlotView<EquipmentItem>(EquipmentInventory),
        _ => new SlotView<MiscellaneousItem>(Miscellaneous),
    };

    /// <summary>
    /// Adds an item: a stack tops up stacks of the same item (up to the slot capacity), then takes
    /// free slots; returns the slots changed, or null (nothing changed) when it doesn't fit.
    /// </summary>
    public List<int> AddItem(Item item)
    {
        var slots = InventoryOf(InventoryData.GetInventoryCategoryByItem(item));
        if (Quantity(item) is not int remaining)
        {
            var free = slots.IndexOf(null);
            if (free < 0) return null;

            slots[free] = item;
            return [free];
        }

        bool Same(Item slot) => slot != null && slot.Identifier == item.Identifier;
        var room = slots.Where(Same).Sum(slot => InventoryData.SlotCapacity - Quantity(slot).Value) + slots.Count(slot => slot == null) * InventoryData.SlotCapacity;
        if (room < remaining) return null;

        var changed = new List<int>();
        for (var i = 0; i < slots.Count && remaining > 0; i++)
        {
            var added = Same(slots[i]) ? System.Math.Min(remaining, InventoryData.SlotCapacity - Quantity(slots[i]).Value)
                : slots[i] == null ? System.Math.Min(remaining, InventoryData.SlotCapacity) : 0;
            if (added <= 0) continue;

            slots[i] = ItemData.GenerateItem(item.Identifier, (Quantity(slots[i]) ?? 0) + added, item.IsIndestructible);
            remaining -= added;
            changed.Add(i);
        }

        return changed;
    }

    /// <summary>The stack size of a stackable item; null for a unique one.</summary>
    public static int? Quantity(Item item) => item switch
    {
        ConsumableItem consumable => consumable.Quantity,
        MiscellaneousItem miscellaneous => miscellaneous.Quantity,
        _ => null,
    };

    /// <summary>A typed inventory seen as a list of items.</summary>
    private sealed class SlotView<T>(List<T> slots) : System.Collections.ObjectModel.Collection<Item>(slots.Cast<Item>().ToList()) where T : Item
    {
        protected override void SetItem(int index, Item item)
        {
            base.SetItem(index, item);
            slots[index] = (T)item;
        }
    }
}
