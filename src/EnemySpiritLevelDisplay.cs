/*
 * Keeps one child entry per spirit level by reusing existing children, creating missing ones from
 * a packed scene and hiding surplus ones. Each visible entry then renders its own level's buff
 * effects.
 */
using Godot;
using System.Collections.Generic;

public partial class EnemySpiritLevelDisplay : VBoxContainer
{
	static readonly PackedScene _spiritLevelEntryScene = ResourceLoader.Load<PackedScene>("res://user_interface/book_panel/bestiary_page/enemy_preview/enemy_spirit_level_display/spirit_level_entry/spirit_level_entry.tscn");

	public void SetSpiritLevel(Dictionary<StatModifier, int>[] spiritBuffEffects, int spiritLevel)
	{
		var spiritLevelCount = GetChildCount();
		// The loop runs to the larger of the data length and the child count so leftover entries
		// get hidden. For example, 3 levels with 5 children hides children 3 and 4.
		for (int i = 0; i < int.Max(spiritBuffEffects.Length, spiritLevelCount); i++)
		{
			var spiritLevelEntry = GetChildOrNull<SpiritLevelEntry>(i);
			if (i >= spiritBuffEffects.Length)
			{
				spiritLevelEntry?.Hide();
				continue;
			}

			if (spiritLevelEntry == null)
			{
				spiritLevelEntry = _spiritLevelEntryScene.Instantiate<SpiritLevelEntry>();
				AddChild(spiritLevelEntry);
			}

			var buffEffects = spiritBuffEffects[i];
			spiritLevelEntry.DisplayBuffEffects(buffEffects, spiritLevel, i);
			spiritLevelEntry.Show();
		}
	}
}
