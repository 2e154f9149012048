/*
 * Pushes equipped items into eight exported display slots, either all at once from a map keyed by
 * slot type or one slot at a time. Each slot field is set in the editor and may be unassigned, in
 * which case the null-conditional calls skip that slot without error.
 */
using System.Collections.Generic;
using Godot;

public partial class EquipmentSlotsContainer : GridContainer
{
  // Private Fields

  [Export] private EquipmentSlot _amuletSlot;
  [Export] private EquipmentSlot _bottomSlot;
  [Export] private EquipmentSlot _glovesSlot;
  [Export] private EquipmentSlot _headwearSlot;
  [Export] private EquipmentSlot _ringSlot;
  [Export] private EquipmentSlot _shoesSlot;
  [Export] private EquipmentSlot _topSlot;
  [Export] private EquipmentSlot _weaponSlot;

  // Public Methods

  public void ConfigureSlots(Dictionary<EquipmentSlotType, EquipmentItem> equipment)
    {
      // GetValueOrDefault hands SetItem the type's default for any slot type missing from the map,
      // so such a slot is overwritten instead of keeping its previous item; the dictionary itself
      // must not be null.
      _headwearSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Headwear));
      _amuletSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Amulet));
      _topSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Top));
      _bottomSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Bottom));
      _glovesSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Gloves));
      _ringSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Ring));
      _weaponSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Weapon));
      _shoesSlot?.SetItem(equipment.GetValueOrDefault(EquipmentSlotType.Shoes));
    }

    public void ConfigureSlot(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
      // A slot type with no case here changes no slot.
      switch (slotType)
      {
        case EquipmentSlotType.Headwear:
          _headwearSlot?.SetItem(equipmentItem);
          break;
        
        case EquipmentSlotType.Amulet:
          _amuletSlot?.SetItem(equipmentItem);
          break;
        
        case EquipmentSlotType.Top:
          _topSlot?.SetItem(equipmentItem);
          break;
        
        case EquipmentSlotType.Bottom:
          _bottomSlot?.SetItem(equipmentItem);
          break;
        
        case EquipmentSlotType.Gloves:
          _glovesSlot?.SetItem(equipmentItem);
          break;

        case EquipmentSlotType.Ring:
          _ringSlot?.SetItem(equipmentItem);
          break;

        case EquipmentSlotType.Weapon:
          _weaponSlot?.SetItem(equipmentItem);
          break;

        case EquipmentSlotType.Shoes:
          _shoesSlot?.SetItem(equipmentItem);
          break;
      }
    }
}
