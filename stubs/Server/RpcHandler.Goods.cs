// Stand-in for the game server: items in the world and in use. Item drops (a map's drops, picked
// up by touching them), chests (opened once until the character's chests refresh), consumables
// (potions, area effects and their cooldowns) and the storage chest.
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class RpcHandler
{
    /// <summary>How long a drop lies on the ground; the client lets it fade after as long.</summary>
    private const double DropLifetime = 60;

    /// <summary>How far from a drop or a chest the player may be to reach it.</summary>
    private const float ReachDistance = 150;

    /// <summary>How long after its first chest a character's chests refresh (this stand-in's choice).</summary>
    private const double ChestRefreshSeconds = 5;

    private readonly List<(MapIdentifier Map, ItemDropData Data, DateTime Expires)> _drops = new();
    private ulong _lastDropIdentifier;
    private ulong _lastAreaEffectIdentifier;

    /// <summary>The drops lying on a map.</summary>
    public List<ItemDropData> DropsOn(MapIdentifier map)
    {
        _drops.RemoveAll(drop => drop.Expires < DateTime.UtcNow);
        return _drops.Where(drop => drop.Map == map).Select(drop => drop.Data).ToList();
    }

    /// <summary>Drops one of each item around a position, 8 apart (a killed enemy, an opened chest); the players on the map see them.</summary>
    public void DropItems(MapIdentifier map, Vector2 position, IReadOnlyList<ItemIdentifier> items)
    {
        for (var i = 0; i < items.Count; i++)
        {
            var data = new ItemDropData
            {
                ItemIdentifier = items[i],
                InventoryCategory = InventoryData.GetInventoryCategoryByItem(ItemData.GenerateItem(items[i])),
                PositionX = position.X + (i - (items.Count - 1) / 2f) * 8,
                PositionY = position.Y,
                UniqueDropIdentifier = ++_lastDropIdentifier,
            };
            _drops.Add((map, data, DateTime.UtcNow.AddSeconds(DropLifetime)));
        }

        SendToMap(map, "ReceiveDroppedItems", Pack(DropsOn(map)));
    }

    /// <summary>
    /// The player touched a drop: it goes into the inventory if there is room; an enemy's spirit
    /// raises that enemy's spirit level by one instead (up to its highest).
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceiveItemPickupRequest(ulong uniqueDropIdentifier)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var drop = DropsOn(character.Map).FirstOrDefault(d => d.UniqueDropIdentifier == uniqueDropIdentifier);
        if (drop.UniqueDropIdentifier == 0 || character.Position.DistanceTo(new Vector2(drop.PositionX, drop.PositionY)) > ReachDistance) return;

        var item = ItemData.GenerateItem(drop.ItemIdentifier);
        List<int> slots = null;
        if (item is EnemySpiritItem)
        {
            var enemy = EnemyKinds.OfSpirit(item.Identifier);
            var level = character.Bestiary.GetValueOrDefault(enemy);
            if (level < EnemyKinds.MaxSpiritLevel)
            {
                character.Bestiary[enemy] = level + 1;
                Send(session, "ReceivePlayerEnemySpiritLevelChanged", (int)enemy, level + 1);
            }
        }
        else if ((slots = character.AddItem(item)) == null)
        {
            Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)drop.InventoryCategory);
            return;
        }

        _drops.RemoveAll(d => d.Data.UniqueDropIdentifier == uniqueDropIdentifier);
        Send(session, "ReceiveItemPickupSucceeded", uniqueDropIdentifier);
        if (slots != null) SendSlots(session, drop.InventoryCategory, slots);
        SendToOthersOnMap(session, "ReceiveDroppedItems", Pack(DropsOn(character.Map)));
    }

    /// <summary>
    /// The player opened a chest of the map (the map's chest markers are named in its scene): the
    /// chest gives one of each potion of the game, and stays open until the chests refresh.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerChestOpenRequest(string chestName)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        if (_world.MapScene(character.Map)?.GetChestData() is not { } chests || !chests.TryGetValue(chestName, out var position)) return;
        if (character.Position.DistanceTo(position) > ReachDistance || !character.OpenedChests.Add($"{character.Map}/{chestName}")) return;

        if (character.OpenedChests.Count == 1)
        {
            GetTree().CreateTimer(ChestRefreshSeconds).Timeout += () =>
            {
                character.OpenedChests.Clear();
                if (_world.Sessions.ContainsValue(session)) Send(session, "ReceivePlayerChestsRefreshed");
            };
        }

        DropItems(character.Map, position, Enum.GetValues<ItemIdentifier>().Where(id => (ItemData.GenerateItem(id) as ConsumableItem)?.ConsumableType == ConsumableType.Potion).ToList());
    }

    /// <summary>
    /// The player uses a consumable (from a slot, or from the item bar with -1): a potion takes
    /// its effect (recovery, or its stat modifiers as buffs), an area effect item places its effect
    /// unless the last one is still there.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerItemConsumed(int itemIdentifier, int inventorySlotIndex)
    {
        var session = Caller;
        if (session == null) return;

        var character = session.Character;
        var identifier = (ItemIdentifier)itemIdentifier;
        var slot = inventorySlotIndex >= 0 && inventorySlotIndex < character.Consumables.Count && character.Consumables[inventorySlotIndex]?.Identifier == identifier
            ? inventorySlotIndex
            : character.Consumables.FindIndex(item => item?.Identifier == identifier);
        if (slot < 0) return;

        var consumable = character.Consumables[slot];
        if (consumable.ConsumableType == ConsumableType.AreaEffect)
        {
            var areaEffect = AreaEffectData.GetAreaEffectFromItemIdentifier(identifier)!.Value;
            var readyAt = character.AreaEffectCooldowns.GetValueOrDefault(areaEffect);
            if (readyAt > DateTime.UtcNow)
            {
                Send(session, "ReceivePlayerAreaEffectCooldownUpdated", (int)areaEffect, (readyAt - DateTime.UtcNow).TotalSeconds);
                return;
            }

            PlaceAreaEffect(session, areaEffect);
        }
        else if (consumable.ConsumableType == ConsumableType.Potion)
        {
            Send(session, "ReceivePlayerPotionEffectApplied", itemIdentifier);
            var effect = ItemData.GetConsumableEffect(identifier);
            if (effect is RecoveryConsumableEffect recovery) Recover(session, recovery);
            foreach (var (modifier, value) in (effect as StatModifierConsumableEffect?)?.Effects ?? [])
                Send(session, "ReceivePlayerBuffAdded", (int)modifier, (float)value, ((StatModifierConsumableEffect)effect).Duration);
        }
        else return;

        Character.TakeFrom(character.InventoryOf(InventoryCategory.Consumables), slot, 1);
        SendSlots(session, InventoryCategory.Consumables, [slot]);
    }

    /// <summary>Places an area effect where the player stands, for its duration, which is also its cooldown.</summary>
    private void PlaceAreaEffect(Session session, AreaEffectIdentifier areaEffect)
    {
        var map = session.Character.Map;
        var duration = AreaEffectData.GetDuration(areaEffect);
        var properties = new AreaEffectProperties
        {
            Identifier = areaEffect,
            UniqueIdentifier = ++_lastAreaEffectIdentifier,
            GlobalPositionX = session.Character.Position.X,
            GlobalPositionY = session.Character.Position.Y,
        };

        // The placer learns the cooldown before the effect shows, so a use while it burns is refused at once.
        session.Character.AreaEffectCooldowns[areaEffect] = DateTime.UtcNow.AddSeconds(duration);
        Send(session, "ReceivePlayerAreaEffectCooldownUpdated", (int)areaEffect, (double)duration);
        SendToMap(map, "ReceiveAreaEffectAdded", Pack(properties));
        GetTree().CreateTimer(duration).Timeout += () => SendToMap(map, "ReceiveAreaEffectRemoved", properties.UniqueIdentifier);
    }

    /// <summary>A recovery potion gives its life and mana in steps, up to the maxima; the bars show what is still to come.</summary>
    private void Recover(Session session, RecoveryConsumableEffect recovery)
    {
        var character = session.Character;
        foreach (var (effect, isLife) in new[] { (recovery.LifeRecovery, true), (recovery.ManaRecovery, false) })
        {
            if (effect is not { } steps) continue;

            void Show(int remaining)
            {
                if (!_world.Sessions.ContainsValue(session)) return;
                if (isLife) Send(session, "ReceivePlayerLifeChanged", character.Life, Math.Min(remaining, character.MaxLife - character.Life));
                else Send(session, "ReceivePlayerManaChanged", character.Mana, Math.Min(remaining, character.MaxMana - character.Mana));
            }

            Show(steps.Recovery.Sum());
            for (var i = 0; i < steps.Recovery.Length; i++)
            {
                var step = i;
                GetTree().CreateTimer(steps.Frequency * (step + 1)).Timeout += () =>
                {
                    if (isLife) character.Life = Math.Min(character.MaxLife, character.Life + steps.Recovery[step]);
                    else character.Mana = Math.Min(character.MaxMana, character.Mana + steps.Recovery[step]);
                    Show(steps.Recovery.Skip(step + 1).Sum());
                };
            }
        }
    }

    /// <summary>
    /// Puts a quantity from an inventory slot into a storage slot that is empty or holds a stack
    /// of the same item with room.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerStorageItemAdded(int storageSlotIndex, int inventoryCategory, int itemSlotIndex, int quantity)
    {
        var session = Caller;
        if (session == null || storageSlotIndex < 0 || storageSlotIndex >= session.Character.Storage.Count) return;

        var character = session.Character;
        var category = (InventoryCategory)inventoryCategory;
        var slots = character.InventoryOf(category);
        if (itemSlotIndex < 0 || itemSlotIndex >= slots.Count || slots[itemSlotIndex] is not { } item) return;

        var stored = character.Storage[storageSlotIndex];
        var stack = Character.Quantity(item) is null ? (int?)null : (Character.Quantity(stored) ?? 0) + quantity;
        if (stored != null && (stored.Identifier != item.Identifier || stack is null || stack > InventoryData.SlotCapacity)) return;
        if (!Character.TakeFrom(slots, itemSlotIndex, stack is null ? 1 : quantity)) return;

        character.Storage[storageSlotIndex] = stack is { } total ? ItemData.GenerateItem(item.Identifier, total, item.IsIndestructible) : item;
        SendSlots(session, category, [itemSlotIndex]);
        SendStorageSlots(session, [storageSlotIndex]);
    }

    /// <summary>
    /// Takes a quantity out of a storage slot into the inventory: into the given slot (empty, or a
    /// stack of the same item with room), or wherever it fits with -1.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerStorageItemRemoved(int storageSlotIndex, int quantity, int itemSlotIndex)
    {
        var session = Caller;
        if (session == null || storageSlotIndex < 0 || storageSlotIndex >= session.Character.Storage.Count) return;

        var character = session.Character;
        if (character.Storage[storageSlotIndex] is not { } stored || quantity < 1 || quantity > (Character.Quantity(stored) ?? 1)) return;

        var category = InventoryData.GetInventoryCategoryByItem(stored);
        var moved = Character.Quantity(stored) is null ? stored : ItemData.GenerateItem(stored.Identifier, quantity, stored.IsIndestructible);
        var slots = character.InventoryOf(category);
        List<int> changed = null;
        if (itemSlotIndex < 0)
        {
            changed = character.AddItem(moved);
        }
        else if (itemSlotIndex < slots.Count && (slots[itemSlotIndex] == null
                     || slots[itemSlotIndex].Identifier == stored.Identifier && Character.Quantity(slots[itemSlotIndex]) + quantity <= InventoryData.SlotCapacity))
        {
            slots[itemSlotIndex] = slots[itemSlotIndex] == null ? moved : ItemData.GenerateItem(stored.Identifier, Character.Quantity(slots[itemSlotIndex]).Value + quantity, stored.IsIndestructible);
            changed = [itemSlotIndex];
        }

        if (changed == null)
        {
            Send(session, "ReceivePlayerInventoryCapacityExceeded", (int)category);
            return;
        }

        Character.TakeFrom(character.Storage, storageSlotIndex, quantity);
        SendSlots(session, category, changed);
        SendStorageSlots(session, [storageSlotIndex]);
    }

    /// <summary>Moves a storage slot onto another: stacks of the same item merge up to the slot capacity, anything else swaps.</summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer)]
    private void ReceivePlayerStorageItemsSwapped(int targetSlotIndex, int droppedSlotIndex)
    {
        var session = Caller;
        var storage = session?.Character.Storage;
        if (storage == null || targetSlotIndex == droppedSlotIndex || Math.Min(targetSlotIndex, droppedSlotIndex) < 0 || Math.Max(targetSlotIndex, droppedSlotIndex) >= storage.Count) return;

        var (target, dropped) = (storage[targetSlotIndex], storage[droppedSlotIndex]);
        if (target != null && dropped != null && target.Identifier == dropped.Identifier && Character.Quantity(target) is { } held)
        {
            var moved = Math.Min(Character.Quantity(dropped).Value, InventoryData.SlotCapacity - held);
            storage[targetSlotIndex] = ItemData.GenerateItem(target.Identifier, held + moved, target.IsIndestructible);
            Character.TakeFrom(storage, droppedSlotIndex, moved);
        }
        else (storage[targetSlotIndex], storage[droppedSlotIndex]) = (dropped, target);

        SendStorageSlots(session, [targetSlotIndex, droppedSlotIndex]);
    }

    private void SendStorageSlots(Session session, IEnumerable<int> slots) =>
        Send(session, "ReceivePlayerStorageSlotsChanged", Pack(slots.Select(i => new StorageModifiedSlot { Item = session.Character.Storage[i], SlotIndex = i }).ToList()));
}
