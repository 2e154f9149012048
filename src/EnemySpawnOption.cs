/*
 * Pairs an enemy identifier with a relative weight for weighted random spawning.
 */
using Godot;

[GlobalClass]
public partial class EnemySpawnOption : Resource
{
	[Export]
	public EnemyIdentifier EnemyIdentifier;

	[Export]
	public int Weight = 1;
}
