/*
 * Shows the ready count as "ready / total" and shows the complete icon only when the two counts
 * are equal.
 */
using Godot;

public partial class PlayerRegistrationProgress : HBoxContainer
{
	[Export] private Label _label;
	[Export] private TextureRect _completeIcon;
	
	public void DisplayRegistration(int readyPlayerCount, int totalPlayerCount)
	{
		_label?.SetText($"{readyPlayerCount} / {totalPlayerCount} party members ready");
		_completeIcon?.SetVisible(readyPlayerCount == totalPlayerCount);
		Show();
	}
}
