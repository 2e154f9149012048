/*
 * A 2D node that holds an editor-assigned RegionIdentifier for its scene.
 */
using Godot;

public partial class MannequinWrapper : Node2D
{
	[Export] public RegionIdentifier RegionIdentifier;

}
