/*
 * Fills ten editor-assigned CosmeticSlot nodes in a grid container with cosmetic items.
 * ConfigureSlots refreshes the whole set from a dictionary keyed by CosmeticSlotType, and
 * ConfigureSlot updates a single slot. Both methods map each slot type to the same field. A field
 * left unassigned in the editor is skipped by the null-conditional call.
 */
using System.Collections.Generic;
using Godot;

public partial class CosmeticsSlotsContainer : GridContainer
{
    /// <summary>
    /// Each slot field is set through Godot's Export in the editor and may stay null.
    /// </summary>
    [Export] private CosmeticSlot _accessorySlotOne;
    [Export] private CosmeticSlot _accessorySlotTwo;
    [Export] private CosmeticSlot _bottomSlot;
    [Export] private CosmeticSlot _glovesSlot;
    [Export] private CosmeticSlot _headwearSlot;
    [Export] private CosmeticSlot _shoesSlot;
    [Export] private CosmeticSlot _topSlot;
    [Export] private CosmeticSlot _weaponSlot;
    [Export] private CosmeticSlot _nameStyleSlot;
    [Export] private CosmeticSlot _particlesSlot;

    /// <summary>
    /// Every slot is written on each call, not only those with keys. For example, a dictionary
    /// holding only Headwear sets that slot, and the other nine receive default(CosmeticItem) from
    /// GetValueOrDefault. A null dictionary makes GetValueOrDefault throw.
    /// </summary>
    public void ConfigureSlots(Dictionary<CosmeticSlotType, CosmeticItem> cosmetics)
    {
        _headwearSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Headwear));
        _accessorySlotOne?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.AccessoryOne));
        _accessorySlotTwo?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.AccessoryTwo));
        _topSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Top));
        _bottomSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Bottom));
        _glovesSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Gloves));
        _shoesSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Shoes));
        _weaponSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Weapon));
        _nameStyleSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.NameStyle));
        _particlesSlot?.SetSlotData(cosmetics.GetValueOrDefault(CosmeticSlotType.Particles));
    }

    /// <summary>
    /// A slot type outside these ten cases matches no branch, so nothing changes. The item is
    /// handed to SetSlotData exactly as given.
    /// </summary>
    public void ConfigureSlot(CosmeticSlotType slotType, CosmeticItem item)
    {
        switch (slotType)
        {
            case CosmeticSlotType.Headwear: _headwearSlot?.SetSlotData(item); break;
            case CosmeticSlotType.AccessoryOne: _accessorySlotOne?.SetSlotData(item); break;
            case CosmeticSlotType.AccessoryTwo: _accessorySlotTwo?.SetSlotData(item); break;
            case CosmeticSlotType.Top: _topSlot?.SetSlotData(item); break;
            case CosmeticSlotType.Bottom: _bottomSlot?.SetSlotData(item); break;
            case CosmeticSlotType.Gloves: _glovesSlot?.SetSlotData(item); break;
            case CosmeticSlotType.Weapon: _weaponSlot?.SetSlotData(item); break;
            case CosmeticSlotType.Shoes: _shoesSlot?.SetSlotData(item); break;
            case CosmeticSlotType.NameStyle: _nameStyleSlot?.SetSlotData(item); break;
            case CosmeticSlotType.Particles: _particlesSlot?.SetSlotData(item); break;
        }
    }
}
