/*
 * Builds a tooltip node for an item by instantiating one of six preloaded scenes and passing it
 * the data it displays. The two public overloads accept either an item instance or an optional
 * identifier with a colour. Both sort the input into equipment, cosmetic or plain item, and plain
 * items fall through to the private identifier-only overload. Cosmetic items share one helper that
 * picks a furniture, name-style or inventory-preview tooltip. Null input yields null, and
 * otherwise each call returns a new node that the caller must add to the tree or free.
 */
using Godot;

public static class TooltipHandler {
	/// <summary>
	/// Scenes are loaded once, when the class is first used, and shared by all calls; each call
	/// instantiates its own node from them.
	/// </summary>
	private static readonly PackedScene _itemTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/item_tooltip/item_tooltip.tscn");
	private static readonly PackedScene _equipmentAttributesTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/equipment_attributes_tooltip/equipment_attributes_tooltip.tscn");
	private static readonly PackedScene _equipmentTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/equipment_tooltip/equipment_tooltip.tscn");
	private static readonly PackedScene _cosmeticInventoryTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/cosmetic_inventory_tooltip/cosmetic_inventory_tooltip.tscn");
	private static readonly PackedScene _cosmeticFurnitureTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/cosmetic_furniture_tooltip/cosmetic_furniture_tooltip.tscn");
	private static readonly PackedScene _nameStyleTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/name_style_tooltip/name_style_tooltip.tscn");

	public static GodotObject GenerateItemTooltip(Player player, Item item) {
		// Type patterns never match null, so the explicit null case stops the default branch from
		// dereferencing a null item.
		switch (item) {
			case EquipmentItem equipmentItem:
				EquipmentTooltip equipmentTooltip = _equipmentTooltipScene.Instantiate<EquipmentTooltip>();
				// The player's level is read at creation time, so an open tooltip does not follow
				// later level changes.
				equipmentTooltip.SetData(equipmentItem, player.StatHandler.Level);
				return equipmentTooltip;
			case CosmeticItem cosmeticItem:
				return GenerateCosmeticItemTooltip(player, cosmeticItem.Identifier, cosmeticItem.CosmeticType, cosmeticItem.CosmeticColor);
			case null:
				return null;
			default:
				return GenerateItemTooltip(item.Identifier);
		}
	}

	public static GodotObject GenerateItemTooltip(Player player, ItemIdentifier? itemIdentifier, CosmeticColor cosmeticColor = CosmeticColor.None) {
		if (!itemIdentifier.HasValue) return null;
		// Equipment is tested before the cosmetic lookup, so an identifier present in both
		// resolves as equipment.
		IEquipmentAttributes equipmentAttributes = ItemData.GetEquipmentAttributes(itemIdentifier.Value);
		if (equipmentAttributes is not null) {
			EquipmentAttributesTooltip equipmentAttributesTooltip = _equipmentAttributesTooltipScene.Instantiate<EquipmentAttributesTooltip>();
			equipmentAttributesTooltip.SetData(itemIdentifier.Value, equipmentAttributes, player.StatHandler.Level);
			return equipmentAttributesTooltip;
		} else if (ItemData.CosmeticTypeLookup.TryGetValue(itemIdentifier.Value, out CosmeticType type)) {
			return GenerateCosmeticItemTooltip(player, itemIdentifier.Value, type, cosmeticColor);
		} else {
			return GenerateItemTooltip(itemIdentifier.Value);
		}
	}
	
	private static GodotObject GenerateCosmeticItemTooltip(Player player, ItemIdentifier itemIdentifier, CosmeticType cosmeticType, CosmeticColor cosmeticColor) {
		// Furniture types are matched first; only non-furniture cosmetics reach the name-style and
		// inventory branches.
		if (CosmeticData.IsFurnitureType(cosmeticType)) {
			CosmeticFurnitureTooltip cosmeticFurnitureTooltip = _cosmeticFurnitureTooltipScene.Instantiate<CosmeticFurnitureTooltip>();
			cosmeticFurnitureTooltip.ItemIdentifier = itemIdentifier;
			return cosmeticFurnitureTooltip;
		} else if (cosmeticType == CosmeticType.NameStyle) {
			NameStyleTooltip nameStyleTooltip = _nameStyleTooltipScene.Instantiate<NameStyleTooltip>();
			nameStyleTooltip.Configure(cosmeticColor, player.PlayerName);
			return nameStyleTooltip;
		} else {
			CosmeticInventoryTooltip cosmeticInventoryTooltip = _cosmeticInventoryTooltipScene.Instantiate<CosmeticInventoryTooltip>();
			// If the player has no sprite or display, null sprite data is passed on.
			cosmeticInventoryTooltip.SetPreviewData(player.Sprite?.Display?.SpriteData, itemIdentifier, cosmeticColor, cosmeticType);
			return cosmeticInventoryTooltip;
		}
	}
	
	private static ItemTooltip GenerateItemTooltip(ItemIdentifier itemIdentifier) {
		ItemTooltip itemTooltip = _itemTooltipScene.Instantiate<ItemTooltip>();
		itemTooltip.SetData(itemIdentifier);
		return itemTooltip;
	}
}
