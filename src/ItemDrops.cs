using System.Collections.Generic;
using Godot;

/// <summary>
/// The item drops of the current map. The server sends the full list of drops; touching a drop
/// asks the server for it, and its confirmation flies the drop to the player.
/// </summary>
public partial class ItemDrops : Node2D
{
	private const int PoolCapacity = 50;
	private const float SpawnImpulse = 150f;

	private static readonly PackedScene _itemDropScene = ResourceLoader.Load<PackedScene>("res://entities/item_drop/item_drop.tscn");

	private readonly Dictionary<ulong, ItemDrop> _itemDrops = [];
	private readonly NodePool<ItemDrop> _pool = new(PoolCapacity, () => _itemDropScene.Instantiate<ItemDrop>());

	/// <summary>
	/// Drops missing from the list are removed, new ones are spawned, and the others stay as they
	/// are.
	/// </summary>
	public void ProcessDroppedItems(List<ItemDropData> droppedItems)
	{
		HashSet<ulong> current = [];

		foreach (ItemDropData itemDropData in droppedItems)
		{
			current.Add(itemDropData.UniqueDropIdentifier);
			if (_itemDrops.ContainsKey(itemDropData.UniqueDropIdentifier)) continue;

			(ItemDrop itemDrop, _) = _pool.GetOrGenerate();
			_itemDrops[itemDropData.UniqueDropIdentifier] = itemDrop;
			itemDrop.PickupTriggered += OnItemDropPickupTriggered;
			itemDrop.Removed += OnItemDropRemoved;
			AddChild(itemDrop);

			itemDrop.MoveToTarget(new Transform2D(0, new Vector2(itemDropData.PositionX, itemDropData.PositionY)));
			itemDrop.Spawn(itemDropData.UniqueDropIdentifier, itemDropData.ItemIdentifier, itemDropData.InventoryCategory,
				Vector2.Up.Rotated((float)Utilities.GetRandomDouble(-0.5, 0.5)) * SpawnImpulse);
		}

		foreach (ulong uniqueDropIdentifier in new List<ulong>(_itemDrops.Keys))
		{
			if (!current.Contains(uniqueDropIdentifier)) OnItemDropRemoved(uniqueDropIdentifier);
		}
	}

	public void ProcessPickupConfirmation(ulong uniqueDropIdentifier)
	{
		if (_itemDrops.TryGetValue(uniqueDropIdentifier, out ItemDrop itemDrop)) itemDrop.ApplyPlayerPickup();
	}

	private void OnItemDropPickupTriggered(ulong uniqueDropIdentifier, ItemIdentifier itemIdentifier, InventoryCategory inventoryCategory)
	{
		Nodes.RpcHandler?.SendItemPickupRequest(uniqueDropIdentifier);
	}

	private void OnItemDropRemoved(ulong uniqueDropIdentifier)
	{
		if (!_itemDrops.Remove(uniqueDropIdentifier, out ItemDrop itemDrop)) return;

		itemDrop.PickupTriggered -= OnItemDropPickupTriggered;
		itemDrop.Removed -= OnItemDropRemoved;
		RemoveChild(itemDrop);
		_pool.ReturnOrDestroy(itemDrop);
	}
}
