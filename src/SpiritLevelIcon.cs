/*
 * Draws one icon in a row of spirit-level icons for an enemy. Its tint marks the level as unknown,
 * reached or not reached, and only reached icons give a tooltip.
 */
using Godot;

public partial class SpiritLevelIcon : TextureRect
{
	private static readonly PackedScene _spiritLevelIconTooltipScene = ResourceLoader.Load<PackedScene>(path: "res://user_interface/tooltips/spirit_level_icon_tooltip/spirit_level_icon_tooltip.tscn", typeHint: null, cacheMode: ResourceLoader.CacheMode.Reuse);
	private EnemyIdentifier _enemyIdentifier;
	private int? _spiritLevel;
	private bool _unlocked;

	public override GodotObject _MakeCustomTooltip(string forText)
	{
		if (!_unlocked) return null;

		SpiritLevelIconTooltip spiritLevelIconTooltip = _spiritLevelIconTooltipScene.Instantiate<SpiritLevelIconTooltip>();
		spiritLevelIconTooltip.EnemyIdentifier = _enemyIdentifier;
		spiritLevelIconTooltip.SpiritLevel = _spiritLevel;
		return spiritLevelIconTooltip;
	}

	public void DisplaySpiritLevel(EnemyIdentifier enemyIdentifier, int? spiritLevel, int iconIndex)
	{
		_enemyIdentifier = enemyIdentifier;
		_spiritLevel = spiritLevel;
		// A null level compares as false, so the icon stays locked. For example, level 2 unlocks
		// icons 0 and 1, while icon 2 and later turn transparent.
		_unlocked = spiritLevel > iconIndex;
		if (!_spiritLevel.HasValue) SetSelfModulate(Colors.Black);
		else SetSelfModulate(_unlocked ? Colors.White : Global.Transparent);
	}
}
