/// <summary>
/// An item dragged out of an equipment panel slot.
/// </summary>
public partial class EquipmentDragData : ItemDragData
{
	public readonly EquipmentSlotType SlotType;

	public EquipmentDragData(EquipmentItem item, EquipmentSlotType slotType) : base(DragSource.EquipmentPanel, item)
	{
		SlotType = slotType;
	}
}
