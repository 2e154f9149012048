/*
 * Shows one cosmetic item in a profile panel. DisplayItem stores the item and sets the symbol's
 * texture and tint. Godot's tooltip hook later builds a wearable tooltip from that stored item, or
 * none while the slot is empty.
 */
using Godot;

public partial class ProfileCosmeticSlot : PanelContainer
{
	[Export]
	private CosmeticSlotType _cosmeticSlotType;

	[Export]
	private TextureRect _cosmeticSymbol;

	private ItemIdentifier _itemIdentifier = ItemIdentifier.None;

	/// <summary>
	/// Loaded once when the class is first used and shared by every slot instance.
	/// </summary>
	private static readonly PackedScene _profileWearableTooltipScene = ResourceLoader.Load<PackedScene>("res://user_interface/tooltips/profile_wearable_tooltip/profile_wearable_tooltip.tscn");

    public override GodotObject _MakeCustomTooltip(string forText)
	{
		// Returning null gives no custom tooltip, so an empty slot falls back to Godot's default
		// tooltip handling.
		if (_itemIdentifier == ItemIdentifier.None)
		{
			return null;
		}

		ProfileWearableTooltip profileWearableTooltip = _profileWearableTooltipScene.Instantiate<ProfileWearableTooltip>();
		profileWearableTooltip.SetLabel(_itemIdentifier);

		return profileWearableTooltip;
	}

	public void DisplayItem((ItemIdentifier, CosmeticColor) data)
	{
		_itemIdentifier = data.Item1;
		if (_itemIdentifier == ItemIdentifier.None)
		{
			_cosmeticSymbol?.SetTexture(ItemDisplayHandler.GetEmptyCosmeticSlotSymbol(_cosmeticSlotType));
			// Resets the tint so a previous item's colour does not stay on the empty-slot symbol.
			if (_cosmeticSymbol is not null)
			{
				_cosmeticSymbol.SelfModulate = Colors.White;
			}
			return;
		}

		_cosmeticSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(data.Item1, data.Item2));
		if (_cosmeticSymbol is not null)
		{
			// The tint comes from the item and colour pair together, not from the icon alone.
			_cosmeticSymbol.SelfModulate = ItemDisplayHandler.GetItemDisplayColor(data);
		}
	}
}
