/*
 * Previews a cosmetic item in an inventory tooltip. It sets the item's label, then rebuilds a
 * player sprite from the supplied sprite data with the previewed item placed in a chosen cosmetic
 * slot. SetPreviewData calls GetModifiedCosmeticSlotType to pick that slot, then pushes skin,
 * face, hair, equipment and cosmetics to the sprite display and refreshes it. Both exported nodes
 * are optional, since every use goes through a null-conditional call.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class CosmeticInventoryTooltip : VBoxContainer
{
	#region Nodes

	[Export] private PlayerSpriteDisplay _playerSpriteDisplay;
	[Export] private Label _cosmeticNameLabel;

	#endregion


	public override void _Ready()
	{
		// The preview sprite starts in its idle body animation once the node is ready.
		_playerSpriteDisplay?.PlayBodyAnimation(PlayerBodyAnimation.Idle, true);
	}


	public void SetPreviewData(SpriteData? spriteData, ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor, CosmeticType cosmeticType)
	{
		if (!spriteData.HasValue)
		{
			// Without sprite data nothing changes, so the label keeps any earlier text.
			return;
		}

		// Set text to item name
		_cosmeticNameLabel?.SetText(ItemDisplayHandler.GetItemLabel(itemIdentifier, cosmeticColor));

		// Get slot type
		CosmeticSlotType cosmeticSlotType = GetModifiedCosmeticSlotType(spriteData.Value.CosmeticData, cosmeticType);

		if (cosmeticSlotType == CosmeticSlotType.None)
		{
			// The label has already been updated here, but the sprite stays as it was when the
			// item fits no slot.
			return;
		}

		// Update player data
		_playerSpriteDisplay?.UpdatePlayerSkinTone(spriteData.Value.SkinTone);
		_playerSpriteDisplay?.UpdatePlayerFace(spriteData.Value.FaceStyle, spriteData.Value.MouthStyle, spriteData.Value.EyeColor);
		_playerSpriteDisplay?.UpdatePlayerHair(spriteData.Value.HairStyle, spriteData.Value.HairColor);

		// Update player equipment
		_playerSpriteDisplay?.UpdateEquipmentSprites(
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Headwear, ItemIdentifier.None),
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Top, ItemIdentifier.None),
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Bottom, ItemIdentifier.None),
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Weapon, ItemIdentifier.None),
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Gloves, ItemIdentifier.None),
			spriteData.Value.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Shoes, ItemIdentifier.None)
		);

		// Update player cosmetics
		(ItemIdentifier, CosmeticColor) modifiedCosmetic = (itemIdentifier, cosmeticColor);
		
		// The previewed item and color replace whatever occupied the chosen slot, so the cosmetics
		// pushed below show it with the rest of the outfit.
		spriteData.Value.CosmeticData[cosmeticSlotType] = modifiedCosmetic;
		
		// Name style contributes only its color and particles only their item identifier; absent
		// slots fall back to None.
		_playerSpriteDisplay?.UpdateCosmeticSprites(
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Headwear, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.AccessoryOne, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.AccessoryTwo, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Top, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Bottom, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Shoes, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Weapon, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.GetValueOrDefault(CosmeticSlotType.Gloves, (ItemIdentifier.None, CosmeticColor.None)),
			spriteData.Value.CosmeticData.TryGetValue(CosmeticSlotType.NameStyle, out var nameStyle) ? nameStyle.Item2 : CosmeticColor.None,
			spriteData.Value.CosmeticData.TryGetValue(CosmeticSlotType.Particles, out var particles) ? particles.Item1 : ItemIdentifier.None
		);

		// Refresh comes last so all the updates above appear together.
		_playerSpriteDisplay?.RefreshSpriteDisplay();
	}


	/// <summary>
	/// Picks the slot in three passes over the type's candidate slots: first a slot already holding
	/// an item of the same cosmetic type, then an empty slot, then the first candidate. For
	/// example, if the candidates are AccessoryOne and AccessoryTwo, neither holds this type, and
	/// only AccessoryTwo is empty, AccessoryTwo is returned.
	/// </summary>
	private static CosmeticSlotType GetModifiedCosmeticSlotType(Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)> cosmeticData, CosmeticType cosmeticType)
	{
		CosmeticSlotType[] cosmeticSlotTypes = CosmeticData.GetCosmeticSlotType(cosmeticType);

		// No cosmetic slot type found
		if (cosmeticSlotTypes.Length == 0)
		{
			// SetPreviewData treats None as no slot and skips the sprite update.
			return CosmeticSlotType.None;
		}

		// Find equipped item that matches cosmetic type
		CosmeticSlotType matchingSlotType = cosmeticSlotTypes.FirstOrDefault(slotType =>
			cosmeticData.TryGetValue(slotType, out (ItemIdentifier, CosmeticColor) cosmeticDataEntry) &&
			cosmeticType == ((CosmeticItem)ItemData.GenerateItem(cosmeticDataEntry.Item1))?.CosmeticType
		);
		
		// Find empty slot
		if (matchingSlotType == CosmeticSlotType.None)
		{
			matchingSlotType = cosmeticSlotTypes.FirstOrDefault(slotType =>
				cosmeticData.GetValueOrDefault(slotType, (ItemIdentifier.None, CosmeticColor.None)).Item1 == ItemIdentifier.None
			);
		}

		// If no empty slot, replace first slot
		if (matchingSlotType == CosmeticSlotType.None)
		{
			// Every candidate holds another type, so the first one is overwritten.
			matchingSlotType = cosmeticSlotTypes[0];
		}

		return matchingSlotType;
	}
}
