using Godot;

/// <summary>
/// The data carried by a dragged spell: where the drag started, the spell, and its spell bar
/// index (null when dragged from the spells page).
/// </summary>
public partial class SpellDragData : GodotObject
{
	public readonly DragSource DragSource;
	public readonly SpellIdentifier SpellIdentifier;
	public readonly int? Index;

	public SpellDragData(DragSource dragSource, SpellIdentifier spellIdentifier, int? index = null)
	{
		DragSource = dragSource;
		SpellIdentifier = spellIdentifier;
		Index = index;
	}
}
