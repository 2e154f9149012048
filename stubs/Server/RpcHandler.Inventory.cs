// Stand-in for the game server: the requests of the book panel's inventory, the equipment and
// cosmetics panels and the enhancement panel (swap, merge, sort, destroy, equip, unequip,
// enhance). Each answers with what it changed; a request that does not match the stored state
// changes nothing and gets the stored state back, which undoes the client's own prediction.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using MemoryPack;

namespace Server;

public sealed partial class RpcHandler
{
    private static readonly InventoryCategory[] InventoryCategories =
        [InventoryCategory.Consumables, InventoryCategory.Cosmetics, InventoryCategory.Equipment, InventoryCategory.Miscellaneous];

    /// <summary>A drop of one slot on another of the same category: two stacks of one item merge (up to a full stack), anything else swaps.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerInventoryItemsSwapped(int inventoryCategory, int targetSlotIndex, int droppedSlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var category = (InventoryCategory)inventoryCategory;
        var slots = session.Character.InventoryOf(category);
        if (!InRange(slots, targetSlotIndex) || !InRange(slots, droppedSlotIndex) || targetSlotIndex == droppedSlotIndex)
        {
            SendInventory(session, category);
            return;
        }

        var (target, dropped) = (slots[targetSlotIndex], slots[droppedSlotIndex]);
        if (target != null && dropped != null && target.Identifier == dropped.Identifier && Character.Quantity(target) is int held)
        {
            var moved = Math.Min(Character.Quantity(dropped).Value, InventoryData.SlotCapacity - held);
            slots[targetSlotIndex] = WithQuantity(target, held + moved);
            slots[droppedSlotIndex] = WithQuantity(dropped, Character.Quantity(dropped).Value - moved);
        }
        else
        {
            (slots[targetSlotIndex], slots[droppedSlotIndex]) = (dropped, target);
        }

        SendSlots(session, category, targetSlotIndex, droppedSlotIndex);
    }

    /// <summary>Each inventory in the order of its items' identifiers, empty slots last.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerInventorySortRequested()
    {
        var session = Caller;
        if (session == null) return;

        foreach (var category in InventoryCategories)
        {
            var slots = session.Character.InventoryOf(category);
            var sorted = slots.Where(item => item != null).OrderBy(item => item.Identifier).ToList();
            for (var i = 0; i < slots.Count; i++) slots[i] = i < sorted.Count ? sorted[i] : null;
            SendInventory(session, category);
        }
    }

    /// <summary>Destroys part or all of a stack, refunding currency in the range the client shows.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerItemDestroyed(int itemSlotIndex, int inventoryCategory, int itemIdentifier, int quantity)
    {
        var session = Caller;
        if (session == null) return;

        var category = (InventoryCategory)inventoryCategory;
        var slots = session.Character.InventoryOf(category);
        var item = InRange(slots, itemSlotIndex) ? slots[itemSlotIndex] : null;
        if (item == null || item.Identifier != (ItemIdentifier)itemIdentifier || item.IsIndestructible ||
            Character.Quantity(item) is not int held || quantity < 1 || quantity > held)
        {
            SendInventory(session, category);
            return;
        }

        slots[itemSlotIndex] = WithQuantity(item, held - quantity);
        SendSlots(session, category, itemSlotIndex);
        Refund(session, item, quantity);
    }

    /// <summary>Destroys a piece of equipment or a cosmetic, refunding currency in the range the client shows.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerUniqueItemDestroyed(int inventoryCategory, byte[] serializedUniqueIdentifier, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var category = (InventoryCategory)inventoryCategory;
        var slots = session.Character.InventoryOf(category);
        var index = IndexOfUnique(slots, MemoryPackSerializer.Deserialize<string>(serializedUniqueIdentifier));
        if (index < 0 || slots[index].IsIndestructible)
        {
            SendInventory(session, category);
            return;
        }

        var item = slots[index];
        slots[index] = null;
        SendSlots(session, category, index);
        Refund(session, item, 1);
    }

    /// <summary>Wears a piece of equipment from the inventory; what was worn there takes its inventory slot.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerEquipmentEquipped(int slotType, byte[] serializedUniqueIdentifier, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = (EquipmentSlotType)slotType;
        var index = IndexOfUnique(character.InventoryOf(InventoryCategory.Equipment), MemoryPackSerializer.Deserialize<string>(serializedUniqueIdentifier));
        var item = index < 0 ? null : character.EquipmentInventory[index];
        if (item == null || EquipmentData.GetEquipmentSlotType(item.EquipmentType) != slot || !ItemData.ItemIsEquippable(character.Level, item))
        {
            SendEquipment(session);
            return;
        }

        character.EquipmentInventory[index] = character.Equipment.GetValueOrDefault(slot);
        character.Equipment[slot] = item;
        EquipmentChanged(session, slot, index);
    }

    /// <summary>Takes off a piece of equipment into the inventory slot asked for where it is free, else the first free one.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerEquipmentUnequipped(int slotType, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = (EquipmentSlotType)slotType;
        var index = FreeSlot(character.InventoryOf(InventoryCategory.Equipment), inventorySlotIndex);
        if (!character.Equipment.TryGetValue(slot, out var item) || index < 0)
        {
            if (index < 0) Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)InventoryCategory.Equipment);
            SendEquipment(session);
            return;
        }

        character.Equipment.Remove(slot);
        character.EquipmentInventory[index] = item;
        EquipmentChanged(session, slot, index);
    }

    /// <summary>Wears a cosmetic from the inventory in a slot that fits its type; what was worn there takes its inventory slot.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerCosmeticEquipped(int slotType, byte[] serializedUniqueIdentifier, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = (CosmeticSlotType)slotType;
        var index = IndexOfUnique(character.InventoryOf(InventoryCategory.Cosmetics), MemoryPackSerializer.Deserialize<string>(serializedUniqueIdentifier));
        var item = index < 0 ? null : character.CosmeticsInventory[index];
        if (item == null || !CosmeticData.GetCosmeticSlotType(item.CosmeticType).Contains(slot))
        {
            SendCosmetics(session);
            return;
        }

        character.CosmeticsInventory[index] = character.Cosmetics.GetValueOrDefault(slot);
        character.Cosmetics[slot] = item;
        CosmeticsChanged(session, slot, index);
    }

    /// <summary>Takes off a cosmetic into the inventory slot asked for where it is free, else the first free one.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerCosmeticUnequipped(int slotType, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var slot = (CosmeticSlotType)slotType;
        var index = FreeSlot(character.InventoryOf(InventoryCategory.Cosmetics), inventorySlotIndex);
        if (!character.Cosmetics.TryGetValue(slot, out var item) || index < 0)
        {
            if (index < 0) Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)InventoryCategory.Cosmetics);
            SendCosmetics(session);
            return;
        }

        character.Cosmetics.Remove(slot);
        character.CosmeticsInventory[index] = item;
        CosmeticsChanged(session, slot, index);
    }

    /// <summary>
    /// A spirit fragment raises an enhancement slot of its attribute to its grade (EquipmentData's
    /// rule; the lowest such slot), on worn equipment or in the inventory, and is used up.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerEquipmentEnhancementApplied(int enhancementItemIdentifier, int slotIndex, byte[] serializedUniqueIdentifier, int itemSource)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var fragment = (ItemIdentifier)enhancementItemIdentifier;
        var fragmentIndex = InRange(character.Consumables, slotIndex) && character.Consumables[slotIndex]?.Identifier == fragment
            ? slotIndex
            : character.Consumables.FindIndex(item => item?.Identifier == fragment);
        var uniqueIdentifier = MemoryPackSerializer.Deserialize<string>(serializedUniqueIdentifier);
        var worn = character.Equipment.FirstOrDefault(e => e.Value.UniqueIdentifier == uniqueIdentifier);
        var inventoryIndex = IndexOfUnique(character.InventoryOf(InventoryCategory.Equipment), uniqueIdentifier);
        var equipment = worn.Value ?? (inventoryIndex < 0 ? null : character.EquipmentInventory[inventoryIndex]);
        var enhanced = equipment?.Slots.Select((slot, i) => (slot, i)).Where(s => EquipmentData.IsValidSlot(fragment, s.slot))
            .OrderBy(s => s.slot.Grade).Select(s => s.i).DefaultIfEmpty(-1).First() ?? -1;
        if (fragmentIndex < 0 || enhanced < 0)
        {
            SendInventory(session, InventoryCategory.Consumables);
            SendEquipment(session);
            return;
        }

        var attribute = EquipmentData.GetEnhancementAttributeByItemIdentifier(fragment);
        var grade = EquipmentData.GetEnhancementGradeByIdentifier(fragment);
        equipment.Slots[enhanced] = new EnhancementSlot { Attribute = attribute, Grade = grade, Value = EnhancementValue(attribute, grade) };
        var fragments = character.Consumables[fragmentIndex];
        character.Consumables[fragmentIndex] = (ConsumableItem)WithQuantity(fragments, fragments.Quantity - 1);

        Send(session, "ReceivePlayerEquipmentEnhancementConfirmed");
        if (worn.Value != null)
        {
            Send(session, "ReceivePlayerEquipmentSlotChanged", (int)worn.Key, Pack(equipment));
            SendStats(session);
        }
        else
        {
            SendSlots(session, InventoryCategory.Equipment, inventoryIndex);
        }

        SendSlots(session, InventoryCategory.Consumables, fragmentIndex);
    }

    /// <summary>
    /// The value of an enhancement slot of an attribute at a grade, rolled in the ranges of the
    /// game's earlier enhancement table (src/EnhancementHandler.cs; its grades C, B and A are F, E
    /// and D here).
    /// </summary>
    private static double EnhancementValue(StatModifier attribute, EnhancementGrade grade)
    {
        (int Min, int Max)[] ranges = attribute switch
        {
            StatModifier.MaxLifeFixed => [(0, 30), (1, 50), (3, 100)],
            StatModifier.MaxManaFixed => [(0, 45), (1, 75), (3, 150)],
            StatModifier.MovementSpeedFixed => [(1, 3), (2, 6), (3, 9)],
            StatModifier.CriticalChanceFixed => [(1, 2), (1, 3), (1, 5)],
            StatModifier.DamageReductionIgnoreFixed => [(2, 5), (3, 10), (6, 15)],
            _ => [(1, 3), (2, 5), (3, 10)],
        };
        var (min, max) = ranges[(int)grade - 1];
        return Random.Shared.Next(min, max + 1);
    }

    /// <summary>A worn slot and an inventory slot changed: both to the player, the stats that follow, the look to the others on the map.</summary>
    private void EquipmentChanged(Session session, EquipmentSlotType slot, int inventoryIndex)
    {
        var item = session.Character.Equipment.GetValueOrDefault(slot);
        Send(session, "ReceivePlayerEquipmentSlotChanged", (int)slot, Pack(item));
        SendSlots(session, InventoryCategory.Equipment, inventoryIndex);
        SendStats(session);
        SendToOthersOnMap(session, "ReceiveOtherPlayerEquipmentSlotChanged", session.PlayerId, (int)slot, (int)(item?.Identifier ?? ItemIdentifier.None));
    }

    private void CosmeticsChanged(Session session, CosmeticSlotType slot, int inventoryIndex)
    {
        var (identifier, color) = session.Character.CosmeticIn(slot);
        Send(session, "ReceivePlayerCosmeticsChanged", Pack(session.Character.Cosmetics));
        SendSlots(session, InventoryCategory.Cosmetics, inventoryIndex);
        SendToOthersOnMap(session, "ReceiveOtherPlayerCosmeticSlotChanged", session.PlayerId, (int)slot, (int)identifier, (int)color);
    }

    private void SendEquipment(Session session)
    {
        Send(session, "ReceivePlayerEquipmentChanged", Pack(session.Character.Equipment));
        SendInventory(session, InventoryCategory.Equipment);
    }

    private void SendCosmetics(Session session)
    {
        Send(session, "ReceivePlayerCosmeticsChanged", Pack(session.Character.Cosmetics));
        SendInventory(session, InventoryCategory.Cosmetics);
    }

    private void Refund(Session session, Item item, int quantity)
    {
        if (ItemData.GetDestroyedItemCurrencyRange(item, quantity) is not { } range) return;

        var amount = Random.Shared.Next(range.min, range.max + 1);
        session.Character.Currency += amount;
        Send(session, "ReceivePlayerCurrencyChanged", amount);
    }

    /// <summary>The whole inventory of a category.</summary>
    private void SendInventory(Session session, InventoryCategory category)
    {
        var character = session.Character;
        switch (category)
        {
            case InventoryCategory.Consumables: Send(session, "ReceivePlayerConsumablesInventoryChanged", Pack(character.Consumables)); break;
            case InventoryCategory.Cosmetics: Send(session, "ReceivePlayerCosmeticsInventoryChanged", Pack(character.CosmeticsInventory)); break;
            case InventoryCategory.Equipment: Send(session, "ReceivePlayerEquipmentInventoryChanged", Pack(character.EquipmentInventory)); break;
            default: Send(session, "ReceivePlayerMiscellaneousInventoryChanged", Pack(character.Miscellaneous)); break;
        }
    }

    /// <summary>Some slots of an inventory, each once, with what they hold now.</summary>
    private void SendSlots(Session session, InventoryCategory category, params IEnumerable<int> slots)
    {
        var character = session.Character;
        var indexes = slots.Distinct().ToList();
        switch (category)
        {
            case InventoryCategory.Consumables:
                Send(session, "ReceivePlayerConsumablesInventorySlotsChanged", Pack(indexes.Select(i => new ConsumablesInventoryModifiedSlot { ConsumableItem = character.Consumables[i], SlotIndex = i }).ToList()));
                break;
            case InventoryCategory.Cosmetics:
                Send(session, "ReceivePlayerCosmeticsInventorySlotsChanged", Pack(indexes.Select(i => new CosmeticsInventoryModifiedSlot { CosmeticItem = character.CosmeticsInventory[i], SlotIndex = i }).ToList()));
                break;
            case InventoryCategory.Equipment:
                Send(session, "ReceivePlayerEquipmentInventorySlotsChanged", Pack(indexes.Select(i => new EquipmentInventoryModifiedSlot { EquipmentItem = character.EquipmentInventory[i], SlotIndex = i }).ToList()));
                break;
            default:
                Send(session, "ReceivePlayerMiscellaneousInventorySlotsChanged", Pack(indexes.Select(i => new MiscellaneousInventoryModifiedSlot { MiscellaneousItem = character.Miscellaneous[i], SlotIndex = i }).ToList()));
                break;
        }
    }

    private static bool InRange<T>(IList<T> slots, int index) => index >= 0 && index < slots.Count;

    /// <summary>The slot asked for where it is free, else the first free slot; -1 when none is.</summary>
    private static int FreeSlot(IList<Item> slots, int index) => InRange(slots, index) && slots[index] == null ? index : slots.IndexOf(null);

    /// <summary>The slot of the equipment or cosmetic with that unique identifier; -1 when none has it.</summary>
    private static int IndexOfUnique(IList<Item> slots, string uniqueIdentifier)
    {
        for (var i = 0; i < slots.Count; i++)
            if (uniqueIdentifier != null && slots[i] switch { EquipmentItem e => e.UniqueIdentifier, CosmeticItem c => c.UniqueIdentifier, _ => null } == uniqueIdentifier)
                return i;

        return -1;
    }

    /// <summary>The same stack with another quantity; an empty slot at none.</summary>
    private static Item WithQuantity(Item item, int quantity) => quantity > 0 ? ItemData.GenerateItem(item.Identifier, quantity, item.IsIndestructible) : null;
}
