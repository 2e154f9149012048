/*
 * Shows one quest reward as an icon and a label, filling them according to the reward's subtype.
 */
using Godot;

public partial class QuestRewardDisplay : HBoxContainer
{
	private static readonly Texture2D _currencySymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/currency/spirit_essence.png");

	[Export] private TextureRect _rewardIcon;
	[Export] private Label _rewardLabel;

	public void DisplayReward(QuestReward reward)
	{
		// Items show their quantity and icon, currency shows the shared symbol, and experience
		// hides the icon. Any other reward type matches no case and leaves both nodes unchanged.
		switch (reward)
		{
			case QuestRewardItem item:
				_rewardLabel?.SetText(item.Quantity.ToString());
				_rewardIcon?.SetTexture(ItemDisplayHandler.GetItemIcon(item.ItemIdentifier));
				break;
			case QuestRewardCurrency currency:
				_rewardLabel?.SetText(currency.Currency.ToString());
				_rewardIcon?.SetTexture(_currencySymbol);
				break;
			case QuestRewardExperience experience:
				_rewardLabel?.SetText(experience.Experience + " experience");
				_rewardIcon?.Hide();
				break;
		}
	}
}
