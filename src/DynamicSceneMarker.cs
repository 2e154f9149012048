/*
 * Swaps itself for a given node, placed as a sibling at its position.
 */
using Godot;

public partial class DynamicSceneMarker : Marker2D
{
	[Export]
	public DynamicSceneIdentifier Identifier;

	public void ReplaceWithNode(Node2D node)
	{
		AddSibling(node, false);
		node.SetPosition(GetPosition());
		QueueFree();
	}
}
