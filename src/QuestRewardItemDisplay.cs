/*
 * Shows one item reward as an icon and a bracketed quantity, such as "(3)". DisplayReward also
 * stores the item and its cosmetic colour, which the hover tooltip reads later so that it
 * describes the same item.
 */
using Godot;

public partial class QuestRewardItemDisplay : HBoxContainer
{
	#region Exports
	[Export]
	private TextureRect _rewardIcon;

	[Export]
	private Label _rewardLabel;
	#endregion

	#region State
	private CosmeticColor _cosmeticColor = CosmeticColor.None;
	#endregion

	#region Fields
	private ItemIdentifier? _itemIdentifier;
	#endregion

	#region Godot Overrides
	public override GodotObject _MakeCustomTooltip(string forText) => TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _itemIdentifier, _cosmeticColor);
	#endregion

	#region Actions (CallDeferred Targets)
	public void DisplayReward(QuestRewardItem rewardItem)
	{
		_itemIdentifier = rewardItem.ItemIdentifier;
		_rewardLabel?.SetText($"({rewardItem.Quantity})");
		_rewardIcon?.SetTexture(ItemDisplayHandler.GetItemIcon(rewardItem.ItemIdentifier, rewardItem.CosmeticColor));

		// Only a real colour is stored and tints the icon; with None, both the stored colour and
		// the icon modulation stay as they were.
		if (rewardItem.CosmeticColor != CosmeticColor.None)
		{
			_cosmeticColor = rewardItem.CosmeticColor;
			_rewardIcon?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor((rewardItem.ItemIdentifier, rewardItem.CosmeticColor)));
		}
	}
	#endregion
}
