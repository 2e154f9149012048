/*
 * Renders one spirit level's buff effects as label text, fully visible only for the current level.
 */
using Godot;
using System.Collections.Generic;
using System.Text;

public partial class SpiritLevelEntry : Label
{
	public void DisplayBuffEffects(Dictionary<StatModifier, int> buffEffects, int spiritLevel, int index)
	{
		// The level is capped at this entry's effect count. For example, level 5 with 3 effects
		// caps to 3, so only the entry at index 2 stays visible.
		spiritLevel = int.Min(buffEffects.Count, spiritLevel);
		SetSelfModulate(spiritLevel == index + 1 ? Colors.White : Global.Transparent);

		var stringBuilder = new StringBuilder();
		stringBuilder.Append($"Spirit level {index + 1}");
		stringBuilder.AppendLine();
		foreach (var buffEffect in buffEffects)
		{
			stringBuilder.Append(ItemDisplayHandler.GetBuffEffectLabel(buffEffect.Key, buffEffect.Value));
			stringBuilder.AppendLine();
		}

		SetText(stringBuilder.ToString());
	}
}
