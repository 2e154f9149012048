using Godot;

///<summary>
///Manages the color and logic for a single item or task in a progress checking square
///</summary>
public partial class ProgressEntry : HBoxContainer {
	
	//Description label
	[Export] Label _label;
	[Export] TextureRect _completeIcon;

	public void Display(string text, bool isComplete) {
		// Null-conditional calls let a row with an unassigned export still show what it has.
		_label?.SetText(text);
		_completeIcon?.SetVisible(isComplete);
	}
}
