/*
 * Holds an optional enemy identifier and spirit level, with no behaviour of its own.
 */
using Godot;

public partial class SpiritLevelIconTooltip : Control
{
	public EnemyIdentifier? EnemyIdentifier;
	public int? SpiritLevel;
}
