/// <summary>
/// An item dragged out of a cosmetics panel slot.
/// </summary>
public partial class CosmeticDragData : ItemDragData
{
	public readonly CosmeticSlotType SlotType;

	public CosmeticDragData(CosmeticItem item, CosmeticSlotType slotType) : base(DragSource.CosmeticsPanel, item)
	{
		SlotType = slotType;
	}
}
