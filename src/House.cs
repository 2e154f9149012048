/*
 * Keeps the house's placed-furniture child nodes in step with the game world. Each item becomes an
 * instance of the placed-item scene, named by its unique identifier so later removals can find it
 * with GetNodeOrNull. Items arrive from the initial load, the local player's placements and other
 * players' additions. Removals come from failed placements, confirmed removals and other players'
 * removals. Local removal has two phases: TryRemoveFurnitureItem only raises a removal request,
 * and the node goes when GameWorld reports success. Selecting an item just forwards it to the
 * preview.
 */
using Godot;
using System.Linq;
using System.Collections.Generic;

public partial class House : StaticBody2D
{
	/// <summary>
	/// Loaded once for the class and shared by all House instances; every placement instantiates
	/// from it.
	/// </summary>
	private static readonly PackedScene _placedFurnitureItemScene = ResourceLoader.Load<PackedScene>("res://entities/environment/furniture/placed_furniture_item/placed_furniture_item.tscn");

	[Export]
	private FurniturePreview _furniturePreview;

	private GameWorld _gameWorld;
	private Player _player;

	public override void _Ready()
	{
		Events.FurnitureItemPlacementInitiated += OnFurnitureItemPlacementInitiated;
		Events.FurnitureItemSelected += OnFurnitureItemSelected;

		_gameWorld = GetNode<GameWorld>(NodePaths.GameWorld);
		_gameWorld.FurnitureItemsLoaded += OnFurnitureItemsLoaded;
		_gameWorld.FurnitureItemPlacementFailed += OnFurnitureItemPlacementFailed;
		_gameWorld.FurnitureItemRemovalConfirmed += OnFurnitureItemRemovalConfirmed;
		_gameWorld.OtherPlayerFurnitureItemAdded += OnOtherPlayerFurnitureItemAdded;
		_gameWorld.OtherPlayerFurnitureItemRemoved += OnOtherPlayerFurnitureItemRemoved;

		_player = GetNode<Player>(NodePaths.Player);
	}

	public override void _ExitTree()
	{
		Events.FurnitureItemPlacementInitiated -= OnFurnitureItemPlacementInitiated;
		Events.FurnitureItemSelected -= OnFurnitureItemSelected;

		// _gameWorld is set only in _Ready, so without it only the Events handlers are detached.
		if (_gameWorld is null)
		{
			return;
		}

		_gameWorld.FurnitureItemsLoaded -= OnFurnitureItemsLoaded;
		_gameWorld.FurnitureItemPlacementFailed -= OnFurnitureItemPlacementFailed;
		_gameWorld.FurnitureItemRemovalConfirmed -= OnFurnitureItemRemovalConfirmed;
		_gameWorld.OtherPlayerFurnitureItemAdded -= OnOtherPlayerFurnitureItemAdded;
		_gameWorld.OtherPlayerFurnitureItemRemoved -= OnOtherPlayerFurnitureItemRemoved;
	}

	public bool TryRemoveFurnitureItem(PlacedFurnitureItem placedFurnitureItem)
	{
		// Do not allow removal of furniture items sitting on other furniture items
		FurniturePlacementArea furniturePlacementArea = placedFurnitureItem.FurniturePlacementArea;
		// Items without a placement area skip the overlap test and go straight to the inventory
		// check.
		if (furniturePlacementArea is not null)
		{
			Godot.Collections.Array<Area2D> areas = furniturePlacementArea.GetOverlappingAreas();
			foreach (Area2D area in areas)
			{
				// Only the neighbouring areas' CosmeticType is tested; the item's own area is not
				// in its overlap list.
				if (area is FurniturePlacementArea placementArea && placementArea.CosmeticType == global::CosmeticType.FurnitureSurface)
				{
					Events.InvokePlayerActionFailed(PlayerActionFailureReason.FurnitureRemovalInvalid);
					return false;
				}
			}
		}

		// Comparing with true makes a null player fail the same way as a full cosmetics inventory.
		if (_player?.InventoryHandler.HasOpenCosmeticSlot != true)
		{
			Events.InvokePlayerInventoryCapacityExceeded(InventoryCategory.Cosmetics);
			return false;
		}

		if (placedFurnitureItem.UniqueIdentifier is null || placedFurnitureItem.ItemIdentifier is null)
		{
			Events.InvokePlayerActionFailed(PlayerActionFailureReason.FurnitureRemovalInvalid);
			return false;
		}

		// Removal is refused unless the stored identifier generates a CosmeticItem.
		CosmeticItem cosmeticItem = ItemData.GenerateItem(placedFurnitureItem.ItemIdentifier.Value) as CosmeticItem;
		if (cosmeticItem is null)
		{
			Events.InvokePlayerActionFailed(PlayerActionFailureReason.FurnitureRemovalInvalid);
			return false;
		}

		// Only requests removal; the node stays until OnFurnitureItemRemovalConfirmed reports the
		// outcome.
		Events.InvokeFurnitureItemRemovalInitiated(placedFurnitureItem.UniqueIdentifier);
		return true;
	}

	private void OnFurnitureItemsLoaded(Dictionary<string, FurnitureItem> furnitureItems)
	{
		// Ensure furniture items on another furniture item are placed after the furniture item they're sitting on
		furnitureItems = furnitureItems
			.OrderBy(x => x.Value.PlacementOrder)
			.ToDictionary(x => x.Key, x => x.Value);

		foreach (KeyValuePair<string, FurnitureItem> kvp in furnitureItems)
		{
			// Loaded items are placed as interactable, like local placements and unlike other
			// players' additions.
			PlaceFurnitureItem(kvp.Value.ItemIdentifier, kvp.Key, kvp.Value.CosmeticType, new(kvp.Value.PositionX, kvp.Value.PositionY), kvp.Value.Flipped, true);
		}
	}

	private void OnFurnitureItemPlacementFailed(string uniqueIdentifier)
	{
		RemoveFurnitureItem(uniqueIdentifier);
	}

	private void OnFurnitureItemRemovalConfirmed(string uniqueIdentifier, bool success)
	{
		if (success)
		{
			RemoveFurnitureItem(uniqueIdentifier);
		}
		else
		{
			// Lookup by name works because PlaceFurnitureItem names each node after its unique
			// identifier; a missing node is ignored.
			PlacedFurnitureItem placedFurnitureItem = GetNodeOrNull<PlacedFurnitureItem>(uniqueIdentifier);
			if (placedFurnitureItem is not null)
			{
				// A failed removal clears the pending flag and leaves the item in place.
				placedFurnitureItem.PendingRemoval = false;
			}
		}
	}

	private void RemoveFurnitureItem(string uniqueIdentifier)
	{
		PlacedFurnitureItem placedFurnitureItem = GetNodeOrNull<PlacedFurnitureItem>(uniqueIdentifier);
		placedFurnitureItem?.Remove();
	}

	private void OnFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
	{
		PlaceFurnitureItem(furnitureItem.Identifier, furnitureItem.UniqueIdentifier, furnitureItem.CosmeticType, position, flipped, true);
	}

	private void OnOtherPlayerFurnitureItemAdded(string uniqueIdentifier, FurnitureItem furnitureItem)
	{
		// Passed interactable false, unlike loaded or locally placed items.
		PlaceFurnitureItem(furnitureItem.ItemIdentifier, uniqueIdentifier, furnitureItem.CosmeticType, new(furnitureItem.PositionX, furnitureItem.PositionY), furnitureItem.Flipped, false);
	}

	private void OnOtherPlayerFurnitureItemRemoved(string uniqueIdentifier)
	{
		RemoveFurnitureItem(uniqueIdentifier);
	}

	private void PlaceFurnitureItem(ItemIdentifier itemIdentifier, string uniqueIdentifier, CosmeticType cosmeticType, Vector2 furniturePosition, bool flipped, bool interactable)
	{
		PlacedFurnitureItem placedFurnitureItem = _placedFurnitureItemScene.Instantiate<PlacedFurnitureItem>();
		// The name is set before AddChild so that lookups by unique identifier find this node. The
		// second argument asks for a readable name if the engine must rename it because a sibling
		// already uses that name.
		placedFurnitureItem.SetName(uniqueIdentifier);
		AddChild(placedFurnitureItem, true);
		// Configure runs after the node joins the tree, so when the house is in the tree the
		// item's own _Ready has already run.
		placedFurnitureItem.Configure(itemIdentifier, uniqueIdentifier, cosmeticType, furniturePosition, flipped, interactable);
	}

	private void OnFurnitureItemSelected(CosmeticItem furnitureItem)
	{
		_furniturePreview?.DisplayItem(furnitureItem);
	}
}
