using Godot;

/// <summary>
/// The data carried by a dragged item: where the drag started, the item, and its slot index there
/// (null where the source has no index).
/// </summary>
public partial class ItemDragData : GodotObject
{
	public readonly DragSource DragSource;
	public readonly Item Item;
	public readonly int? Index;

	public ItemDragData(DragSource dragSource, Item item, int? index = null)
	{
		DragSource = dragSource;
		Item = item;
		Index = index;
	}
}
