/*
 * Validates spirit-fragment enhancements and applies them to equipment. An item identifier is
 * mapped to an enhancement attribute and a grade, then checked against the item's decoded slot
 * table. If accepted, the new grade is written back into the encoded slots and a random stat bonus
 * is rolled. GenerateEnhancedEquipment is the entry point: it decodes slots through EquipmentData
 * and calls IsValidEnhancement, and both rely on the two private lookup switches to turn one
 * identifier into an attribute and a grade. The class keeps no fields of its own, so each call
 * depends only on its arguments and Random.Shared.
 */
using System;
using System.Collections.Generic;

public static class EnhancementHandler
{
    /// <summary>
    /// Accepts a fragment only when three things hold: it maps to a real attribute and grade, the
    /// slot table already has an entry for that attribute, and the stored grade is lower than the
    /// fragment's grade. A missing attribute returns false rather than throwing, because
    /// ContainsKey short-circuits before the indexer runs.
    /// </summary>
    public static bool IsValidEnhancement(ItemIdentifier enhancementItemIdentifier, Dictionary<EnhancementAttribute, EnhancementGrade> slots)
    {
        // If either lookup yields None, the check ends early, so identifiers that are not
        // fragments never reach the slot table.
        EnhancementAttribute enhancementAttribute = GetEnhancementAttributeByItemIdentifier(enhancementItemIdentifier);
        if (enhancementAttribute == EnhancementAttribute.None)
        {
            return false;
        }

        EnhancementGrade enhancementGrade = GetEnhancementGradeByIdentifier(enhancementItemIdentifier);
        if (enhancementGrade == EnhancementGrade.None)
        {
            return false;
        }

        // The < compares the grade enums by their underlying numeric values, so the declared
        // values of EnhancementGrade decide which grade may replace which. An equal grade is
        // rejected, so applying the same grade twice to one attribute fails.
        return slots.ContainsKey(enhancementAttribute) && slots[enhancementAttribute] < enhancementGrade;
    }

    public static EquipmentItem GenerateEnhancedEquipment(ItemIdentifier enhancementItemIdentifier, EquipmentItem equipmentItem)
    {
        // Slots holds the grades in encoded form; this decoded dictionary is the working copy that
        // is validated and then modified.
        Dictionary<EnhancementAttribute, EnhancementGrade> slots = EquipmentData.GetDecodedSlotsValue(equipmentItem.Slots);
        if (!IsValidEnhancement(enhancementItemIdentifier, slots))
        {
            // On rejection the item is returned as passed in, with its slots and enhanced stats
            // unchanged.
            return equipmentItem;
        }

        // The attribute and grade are looked up again rather than reused from the validation call.
        // The new grade overwrites the old one for that attribute in the dictionary.
        slots[GetEnhancementAttributeByItemIdentifier(enhancementItemIdentifier)] = GetEnhancementGradeByIdentifier(enhancementItemIdentifier);
        // Re-encoding has to follow the dictionary update; otherwise the item would keep its old
        // slot value while still receiving a new stat roll below.
        equipmentItem.Slots = EquipmentData.GetEncodedSlotsValue(slots);

        // Each fragment rolls one stat with Random.Shared.Next(min, max), whose upper bound is
        // exclusive. The roll is assigned with =, so it replaces any earlier bonus for that stat
        // instead of adding to it. Identifiers without a case leave the stats as they were.
        switch (enhancementItemIdentifier)
        {
            case ItemIdentifier.LifeSpiritFragmentGradeC:
                {
                    // Next(0, 31) yields 0 through 30, so a grade C life fragment can roll no
                    // bonus at all. Grade B gives 1 to 50 and grade A gives 3 to 100.
                    equipmentItem.EnhancedLife = Random.Shared.Next(0, 31);
                    break;
                }
            case ItemIdentifier.LifeSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedLife = Random.Shared.Next(1, 51);
                    break;
                }
            case ItemIdentifier.LifeSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedLife = Random.Shared.Next(3, 101);
                    break;
                }
            case ItemIdentifier.ManaSpiritFragmentGradeC:
                {
                    // Mana keeps the life floors but has one and a half times the life ceilings:
                    // 0-45, 1-75 and 3-150 for grades C, B and A.
                    equipmentItem.EnhancedMana = Random.Shared.Next(0, 46);
                    break;
                }
            case ItemIdentifier.ManaSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedMana = Random.Shared.Next(1, 76);
                    break;
                }
            case ItemIdentifier.ManaSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedMana = Random.Shared.Next(3, 151);
                    break;
                }
            case ItemIdentifier.WisdomSpiritFragmentGradeC:
                {
                    // Wisdom, dexterity and willpower share the same bounds: 1-3 for C, 2-5 for B
                    // and 3-10 for A.
                    equipmentItem.EnhancedWisdom = Random.Shared.Next(1, 4);
                    break;
                }
            case ItemIdentifier.WisdomSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedWisdom = Random.Shared.Next(2, 6);
                    break;
                }
            case ItemIdentifier.WisdomSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedWisdom = Random.Shared.Next(3, 11);
                    break;
                }
            case ItemIdentifier.DexteritySpiritFragmentGradeC:
                {
                    equipmentItem.EnhancedDexterity = Random.Shared.Next(1, 4);
                    break;
                }
            case ItemIdentifier.DexteritySpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedDexterity = Random.Shared.Next(2, 6);
                    break;
                }
            case ItemIdentifier.DexteritySpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedDexterity = Random.Shared.Next(3, 11);
                    break;
                }
            case ItemIdentifier.WillpowerSpiritFragmentGradeC:
                {
                    equipmentItem.EnhancedWillpower = Random.Shared.Next(1, 4);
                    break;
                }
            case ItemIdentifier.WillpowerSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedWillpower = Random.Shared.Next(2, 6);
                    break;
                }
            case ItemIdentifier.WillpowerSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedWillpower = Random.Shared.Next(3, 11);
                    break;
                }
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeC:
                {
                    // Movement speed differs slightly from those three stats: 1-3, 2-6 and 3-9.
                    // Grade A tops out at 9 because the exclusive bound is 10.
                    equipmentItem.EnhancedMovementSpeed = Random.Shared.Next(1, 4);
                    break;
                }
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedMovementSpeed = Random.Shared.Next(2, 7);
                    break;
                }
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedMovementSpeed = Random.Shared.Next(3, 10);
                    break;
                }
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeC:
                {
                    // All three critical chance grades start at 1 and only the ceiling grows: 1-2,
                    // 1-3, then 1-5.
                    equipmentItem.EnhancedCriticalChance = Random.Shared.Next(1, 3);
                    break;
                }
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedCriticalChance = Random.Shared.Next(1, 4);
                    break;
                }
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedCriticalChance = Random.Shared.Next(1, 6);
                    break;
                }
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeC:
                {
                    // Damage reduction ignore has the highest floors of the small stats: 2-5, 3-10
                    // and 6-15.
                    equipmentItem.EnhancedDamageReductionIgnore = Random.Shared.Next(2, 6);
                    break;
                }
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeB:
                {
                    equipmentItem.EnhancedDamageReductionIgnore = Random.Shared.Next(3, 11);
                    break;
                }
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeA:
                {
                    equipmentItem.EnhancedDamageReductionIgnore = Random.Shared.Next(6, 16);
                    break;
                }
            // This fragment rolls no stat bonus.
            case ItemIdentifier.BonusEffectSpiritFragmentGradeA:
                {
                    break;
                }
        }

        return equipmentItem;
    }

    /// <summary>
    /// Maps each fragment identifier to the attribute it upgrades, ignoring grade. Identifiers that
    /// are not listed fall to default and yield None, which IsValidEnhancement treats as invalid.
    /// </summary>
    private static EnhancementAttribute GetEnhancementAttributeByItemIdentifier(ItemIdentifier enhancementItemIdentifier)
    {
        switch (enhancementItemIdentifier)
        {
            case ItemIdentifier.LifeSpiritFragmentGradeC:
            case ItemIdentifier.LifeSpiritFragmentGradeB:
            case ItemIdentifier.LifeSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.Life;
                }
            case ItemIdentifier.ManaSpiritFragmentGradeC:
            case ItemIdentifier.ManaSpiritFragmentGradeB:
            case ItemIdentifier.ManaSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.Mana;
                }
            case ItemIdentifier.WisdomSpiritFragmentGradeC:
            case ItemIdentifier.WisdomSpiritFragmentGradeB:
            case ItemIdentifier.WisdomSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.Wisdom;
                }
            case ItemIdentifier.DexteritySpiritFragmentGradeC:
            case ItemIdentifier.DexteritySpiritFragmentGradeB:
            case ItemIdentifier.DexteritySpiritFragmentGradeA:
                {
                    return EnhancementAttribute.Dexterity;
                }
            case ItemIdentifier.WillpowerSpiritFragmentGradeC:
            case ItemIdentifier.WillpowerSpiritFragmentGradeB:
            case ItemIdentifier.WillpowerSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.Willpower;
                }
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeC:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeB:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.MovementSpeed;
                }
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeC:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeB:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.CriticalChance;
                }
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeC:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeB:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeA:
                {
                    return EnhancementAttribute.DamageReductionIgnore;
                }
            // The bonus-effect fragment is grouped with the default, so it has no attribute and
            // fails validation like an identifier that is not a fragment.
            case ItemIdentifier.BonusEffectSpiritFragmentGradeA:
            default:
                {
                    return EnhancementAttribute.None;
                }
        }
    }

    /// <summary>
    /// Maps each fragment identifier to its grade, regardless of attribute; default returns None. A
    /// new fragment has to be added here, to the attribute lookup and to the roll switch to be
    /// validated and rolled.
    /// </summary>
    private static EnhancementGrade GetEnhancementGradeByIdentifier(ItemIdentifier enhancementItemIdentifier)
    {
        switch (enhancementItemIdentifier)
        {
            case ItemIdentifier.LifeSpiritFragmentGradeC:
            case ItemIdentifier.ManaSpiritFragmentGradeC:
            case ItemIdentifier.WisdomSpiritFragmentGradeC:
            case ItemIdentifier.DexteritySpiritFragmentGradeC:
            case ItemIdentifier.WillpowerSpiritFragmentGradeC:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeC:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeC:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeC:
                {
                    return EnhancementGrade.C;
                }
            case ItemIdentifier.LifeSpiritFragmentGradeB:
            case ItemIdentifier.ManaSpiritFragmentGradeB:
            case ItemIdentifier.WisdomSpiritFragmentGradeB:
            case ItemIdentifier.DexteritySpiritFragmentGradeB:
            case ItemIdentifier.WillpowerSpiritFragmentGradeB:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeB:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeB:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeB:
                {
                    return EnhancementGrade.B;
                }
            case ItemIdentifier.LifeSpiritFragmentGradeA:
            case ItemIdentifier.ManaSpiritFragmentGradeA:
            case ItemIdentifier.WisdomSpiritFragmentGradeA:
            case ItemIdentifier.DexteritySpiritFragmentGradeA:
            case ItemIdentifier.WillpowerSpiritFragmentGradeA:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeA:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeA:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeA:
            // The bonus-effect fragment is graded A here, even though its attribute lookup returns
            // None.
            case ItemIdentifier.BonusEffectSpiritFragmentGradeA:
                {
                    return EnhancementGrade.A;
                }
            default:
                {
                    return EnhancementGrade.None;
                }
        }
    }
}
