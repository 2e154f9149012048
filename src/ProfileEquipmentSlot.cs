/*
 * Shows one equipment item in a profile panel. DisplayItem stores the item and picks either the
 * slot type's empty symbol or the item's icon. Godot's tooltip hook then builds a wearable tooltip
 * only while an item is stored.
 */
using Godot;

public partial class ProfileEquipmentSlot : PanelContainer
{
	[Export]
	private EquipmentSlotType _equipmentSlotType;

	[Export]
	private TextureRect _equipmentSymbol;

	private ItemIdentifier _itemIdentifier = ItemIdentifier.None;

	private static readonly PackedScene _profileWearableTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/profile_wearable_tooltip/profile_wearable_tooltip.tscn");

    public override GodotObject _MakeCustomTooltip(string forText)
	{
		if (_itemIdentifier == ItemIdentifier.None)
		{
			return null;
		}

		ProfileWearableTooltip profileWearableTooltip = _profileWearableTooltipScene.Instantiate<ProfileWearableTooltip>();
		profileWearableTooltip.SetLabel(_itemIdentifier);

		return profileWearableTooltip;
	}

	public void DisplayItem(ItemIdentifier itemIdentifier)
	{
		// Stored before the empty check, so clearing the slot also stops the custom tooltip.
		_itemIdentifier = itemIdentifier;

		if (itemIdentifier == ItemIdentifier.None)
		{
			_equipmentSymbol?.SetTexture(ItemDisplayHandler.GetEmptyEquipmentSlotSymbol(_equipmentSlotType));
			return;
		}

		// Equipment has no colour variant, so the icon is requested with CosmeticColor.None.
		_equipmentSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(itemIdentifier, CosmeticColor.None));
	}
}
