/*
 * Fills a Godot panel's wearable slots for a profile from two lookup tables. DisplayWearables
 * reads equipment item identifiers keyed by equipment slot type, and cosmetic identifier–color
 * pairs keyed by cosmetic slot type. It passes each value to the matching slot widget's
 * DisplayItem. A slot type missing from its dictionary gets ItemIdentifier.None (with
 * CosmeticColor.None for cosmetics), so each call refreshes all eighteen slots and clears any that
 * are no longer present.
 */
using System.Collections.Generic;
using Godot;

public partial class ProfileWearablesContainer : PanelContainer
{
    /// <summary>
    /// Cosmetic slot widgets are assigned in the Godot editor through Export. Any field left
    /// unassigned stays null, and DisplayWearables skips it through the null-conditional calls.
    /// </summary>
    [Export] private ProfileCosmeticSlot _cosmeticAccessoryOneSlot;
    [Export] private ProfileCosmeticSlot _cosmeticAccessoryTwoSlot;
    [Export] private ProfileCosmeticSlot _cosmeticBottomSlot;
    [Export] private ProfileCosmeticSlot _cosmeticGlovesSlot;
    [Export] private ProfileCosmeticSlot _cosmeticHeadwearSlot;
    [Export] private ProfileCosmeticSlot _cosmeticNameStyleSlot;
    [Export] private ProfileCosmeticSlot _cosmeticParticlesSlot;
    [Export] private ProfileCosmeticSlot _cosmeticShoesSlot;
    [Export] private ProfileCosmeticSlot _cosmeticTopSlot;
    [Export] private ProfileCosmeticSlot _cosmeticWeaponSlot;
    /// <summary>
    /// Equipment slot widgets receive only an item identifier, with no color. Amulet and ring exist
    /// only here, while the accessory, name style and particles slots exist only among the
    /// cosmetics.
    /// </summary>
    [Export] private ProfileEquipmentSlot _equipmentAmuletSlot;
    [Export] private ProfileEquipmentSlot _equipmentBottomSlot;
    [Export] private ProfileEquipmentSlot _equipmentGlovesSlot;
    [Export] private ProfileEquipmentSlot _equipmentHeadwearSlot;
    [Export] private ProfileEquipmentSlot _equipmentRingSlot;
    [Export] private ProfileEquipmentSlot _equipmentShoesSlot;
    [Export] private ProfileEquipmentSlot _equipmentTopSlot;
    [Export] private ProfileEquipmentSlot _equipmentWeaponSlot;

    /// <summary>
    /// Both dictionaries must be non-null, because GetValueOrDefault throws on a null dictionary.
    /// Empty dictionaries are fine and show every slot as empty. Only the listed slot types are
    /// read, so keys without a matching slot field are not displayed.
    /// </summary>
    public void DisplayWearables(
        Dictionary<EquipmentSlotType, ItemIdentifier> equipmentIdentifiers,
        Dictionary<CosmeticSlotType, (ItemIdentifier identifier, CosmeticColor color)> cosmeticData
    )
    {
        // Equipment
        _equipmentHeadwearSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Headwear, ItemIdentifier.None)
        );
        // For example, if equipmentIdentifiers holds only Headwear and Weapon, the amulet slot
        // receives ItemIdentifier.None, which replaces whatever it showed before.
        _equipmentAmuletSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Amulet, ItemIdentifier.None)
        );
        _equipmentTopSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Top, ItemIdentifier.None)
        );
        _equipmentBottomSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Bottom, ItemIdentifier.None)
        );
        _equipmentGlovesSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Gloves, ItemIdentifier.None)
        );
        _equipmentRingSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Ring, ItemIdentifier.None)
        );
        _equipmentShoesSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Shoes, ItemIdentifier.None)
        );
        _equipmentWeaponSlot?.DisplayItem(
            equipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Weapon, ItemIdentifier.None)
        );

        // Cosmetics
        _cosmeticHeadwearSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.Headwear,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        // The default pairs ItemIdentifier.None with CosmeticColor.None, so an absent cosmetic
        // resets both the item and its color rather than keeping a stale color.
        _cosmeticAccessoryOneSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.AccessoryOne,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        _cosmeticAccessoryTwoSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.AccessoryTwo,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        _cosmeticTopSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(CosmeticSlotType.Top, (ItemIdentifier.None, CosmeticColor.None))
        );
        _cosmeticBottomSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.Bottom,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        _cosmeticGlovesSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.Gloves,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        _cosmeticShoesSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(CosmeticSlotType.Shoes, (ItemIdentifier.None, CosmeticColor.None))
        );
        _cosmeticWeaponSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.Weapon,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        // Name style and particles have no equipment counterpart, so these two slots are filled
        // only from cosmeticData.
        _cosmeticNameStyleSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.NameStyle,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
        _cosmeticParticlesSlot?.DisplayItem(
            cosmeticData.GetValueOrDefault(
                CosmeticSlotType.Particles,
                (ItemIdentifier.None, CosmeticColor.None)
            )
        );
    }
}
