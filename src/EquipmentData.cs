/*
 * Defines, for each kind of equipment, which stat attributes its enhancement slots may roll, and
 * builds random slot lists from those pools. It also splits slot lists into three parallel lists
 * of attributes, grades and values, and rebuilds slots from such lists. It maps both ways between
 * the slot-type and equipment-type enums. It checks whether a spirit fragment item fits a slot:
 * the item's identifier is looked up in two tables, one giving an attribute and one giving a
 * grade, and the result is compared with the slot. New slots start with grade None and value 0,
 * which is the state HasOpenEnhancementSlot looks for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

/// <summary>
/// セーブの要素
/// </summary>
public static class EquipmentData
{
    #region 武具強化パターン
    /// <summary>
    /// 頭装備の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> HeadwearEnhancementAttributes =
    [
        StatModifier.MaxLifeFixed,
        StatModifier.MaxManaFixed,
        StatModifier.WisdomFixed,
        StatModifier.DexterityFixed,
        StatModifier.WillpowerFixed
    ];
    /// <summary>
    /// 首装備の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> AmuletEnhancementAttributes =
    [
        StatModifier.MaxLifeFixed,
        StatModifier.MaxManaFixed,
        StatModifier.DamageReductionIgnoreFixed
    ];
    /// <summary>
    /// 指輪の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> RingEnhancementAttributes =
    [
        StatModifier.WisdomFixed,
        StatModifier.DexterityFixed,
        StatModifier.WillpowerFixed,
        StatModifier.CriticalChanceFixed
    ];
    /// <summary>
    /// 手袋の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> GloveEnhancementAttributes =
    [
        StatModifier.DexterityFixed,
        StatModifier.WillpowerFixed,
        StatModifier.CriticalChanceFixed
    ];
    /// <summary>
    /// 上衣の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> TopEnhancementAttributes =
    [
        StatModifier.MaxLifeFixed,
        StatModifier.WisdomFixed,
        StatModifier.DexterityFixed,
        StatModifier.WillpowerFixed
    ];
    /// <summary>
    /// ズボンの強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> BottomEnhancementAttributes =
    [
        StatModifier.MaxManaFixed,
        StatModifier.WisdomFixed,
        StatModifier.DexterityFixed,
        StatModifier.WillpowerFixed
    ];
    /// <summary>
    /// 靴の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> ShoeEnhancementAttributes =
    [
        StatModifier.MaxManaFixed,
        StatModifier.DexterityFixed,
        StatModifier.MovementSpeedFixed
    ];
    /// <summary>
    /// 杖の強化属性リスト
    /// </summary>
    public static readonly List<StatModifier> StaffEnhancementAttributes =
    [
        StatModifier.WisdomFixed,
        StatModifier.CriticalChanceFixed,
        StatModifier.DamageReductionIgnoreFixed
    ];
    #endregion

    /// <summary>
    /// 指定された数、指定された属性リストの中から、ランダムに強化枠を生成します。
    /// </summary>
    /// <param name="count"></param>
    /// <param name="attributes"></param>
    /// <returns></returns>
    public static List<EnhancementSlot> GenerateEnhancementSlots(int count, List<StatModifier> attributes)
    {
        // Count must lie between 1 and the pool size, so asking for 0 slots, or for 5 from the
        // three-entry staff pool, yields an empty list rather than an exception; the upper cap
        // ties the slot count to the pool length, although draws below may repeat.
        if (count < 1 || count > attributes.Count)
        {
            return [];
        }

        // Capacity is preset to count because exactly count slots are added once the guard has
        // passed.
        var list = new List<EnhancementSlot>(count);

        for (var i = 0; i < count; i++)
        {
            // Next's upper bound is exclusive, so the index runs from 0 to Count - 1, and each
            // draw is independent: with the staff pool and count 2, WisdomFixed can land in both
            // slots.
            var attribute = attributes[Random.Shared.Next(0, attributes.Count)];
            // Every generated slot starts unfilled, with grade None and value 0.0, so
            // HasOpenEnhancementSlot reports the result as having an open slot.
            list.Add(new EnhancementSlot { Attribute = attribute, Grade = EnhancementGrade.None, Value = 0.0 });
        }

        return list;
    }
    /// <summary>
    /// 指定された最小~最大の範囲を乱数で1つ選び、
    /// <inheritdoc cref="GenerateEnhancementSlots(int, List{StatModifier})"/>
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <param name="attributes"></param>
    /// <returns></returns>
    public static List<EnhancementSlot> GenerateEnhancementSlots(int min, int max, List<StatModifier> attributes)
    {
        // Only max is checked against the pool here; a min below 1 can produce a count of 0, which
        // the inner overload turns into an empty list, and a min greater than max + 1 makes
        // Random.Next throw ArgumentOutOfRangeException.
        if (max > attributes.Count)
        {
            return [];
        }

        // max + 1 makes max reachable because the bound is exclusive: min 1, max 3 with the
        // four-entry ring pool gives 1, 2 or 3 slots.
        var count = Random.Shared.Next(min, max + 1);
        // The drawn count goes through the fixed-count overload, so its range guard and per-slot
        // random draws apply unchanged.
        return GenerateEnhancementSlots(count, attributes);
    }
    /// <summary>
    /// 強化枠リストから強化属性のリストを取得します。
    /// </summary>
    /// <param name="slots"></param>
    /// <returns></returns>
    public static List<StatModifier> GetEnhancementAttributes(List<EnhancementSlot> slots)
    {
        // This and the two getters below each walk the slots in order, so index i of the
        // attribute, grade and value lists all describe slot i; ConvertToEnhancementSlots relies
        // on that alignment to rebuild the slots.
        var list = new List<StatModifier>(slots.Count);
        foreach (var slot in slots)
        {
            list.Add(slot.Attribute);
        }
        return list;
    }
    /// <summary>
    /// 強化枠リストから強化値のリストを取得します。
    /// </summary>
    /// <param name="slots"></param>
    /// <returns></returns>
    public static List<EnhancementGrade> GetEnhancementGrades(List<EnhancementSlot> slots)
    {
        // Grades come out in slot order, matching the attribute list index for index; an empty
        // slot list gives an empty result.
        var list = new List<EnhancementGrade>(slots.Count);
        foreach (var slot in slots)
        {
            list.Add(slot.Grade);
        }
        return list;
    }
    /// <summary>
    /// 強化枠リストから強化%値のリストを取得します。
    /// </summary>
    /// <param name="slots"></param>
    /// <returns></returns>
    public static List<double> GetEnhancementValues(List<EnhancementSlot> slots)
    {
        // Values are copied in the same order as attributes and grades, so the three lists can be
        // passed back into ConvertToEnhancementSlots together.
        var list = new List<double>(slots.Count);
        foreach (var slot in slots)
        {
            list.Add(slot.Value);
        }
        return list;
    }
    /// <summary>
    /// 各リストを<see cref="EnhancementSlot"/>のリストに変換します。要素数が異なる場合は空のリストを返します。
    /// </summary>
    /// <param name="attributes"></param>
    /// <param name="grades"></param>
    /// <param name="values"></param>
    /// <returns></returns>
    public static List<EnhancementSlot> ConvertToEnhancementSlots(List<StatModifier>? attributes, List<EnhancementGrade>? grades, List<double>? values)
    {
        // Any missing list makes the whole result empty, so the other two lists are ignored even
        // if they hold data.
        if (attributes == null || grades == null || values == null)
        {
            return [];
        }

        // Lengths must all match: three attributes with two grades returns an empty list instead
        // of a partly filled one, so no slot is ever built with a borrowed or default grade or
        // value.
        if (attributes.Count != grades.Count || attributes.Count != values.Count)
        {
            return [];
        }

        var list = new List<EnhancementSlot>(attributes.Count);

        // Walking by index zips the three lists, pairing attributes[i], grades[i] and values[i]
        // into one slot, the inverse of the three getters above.
        for (var i = 0; i < attributes.Count; i++)
        {
            list.Add(new EnhancementSlot { Attribute = attributes[i], Grade = grades[i], Value = values[i] });
        }

        return list;
    }
    /// <summary>
    /// 強化枠リストが空の強化枠(強化値が0の枠)を含むかどうかを返します。
    /// </summary>
    /// <param name="slots"></param>
    /// <returns></returns>
    public static bool HasOpenEnhancementSlot(List<EnhancementSlot> slots)
    {
        // Only the grade is tested, not Value; an empty slot list gives false, so equipment
        // without slots never counts as having an open one.
        return slots.Any(slot => slot.Grade == EnhancementGrade.None);
    }

    /// <summary>
    /// <see cref="EquipmentSlotType"/>から<see cref="EquipmentType"/>を取得します。
    /// </summary>
    /// <param name="equipmentSlotType"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static EquipmentType GetEquipmentType(EquipmentSlotType equipmentSlotType)
    {
        // Each listed slot type maps to the equipment type of the same name; any other value, such
        // as an undefined enum number, throws instead of returning a default.
        return equipmentSlotType switch
        {
            EquipmentSlotType.Headwear => EquipmentType.Headwear,
            EquipmentSlotType.Amulet => EquipmentType.Amulet,
            EquipmentSlotType.Top => EquipmentType.Top,
            EquipmentSlotType.Bottom => EquipmentType.Bottom,
            EquipmentSlotType.Gloves => EquipmentType.Gloves,
            EquipmentSlotType.Shoes => EquipmentType.Shoes,
            EquipmentSlotType.Weapon => EquipmentType.Weapon,
            EquipmentSlotType.Ring => EquipmentType.Ring,
            _ => throw new ArgumentOutOfRangeException(nameof(equipmentSlotType), equipmentSlotType, null)
        };
    }
    /// <summary>
    /// <see cref="EquipmentType"/>から<see cref="EquipmentSlotType"/>を取得します。
    /// </summary>
    /// <param name="equipmentType"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static EquipmentSlotType GetEquipmentSlotType(EquipmentType equipmentType)
    {
        // This table is the inverse of GetEquipmentType, so a round trip through both returns the
        // starting value; a kind added to one switch must also be added to the other to keep that
        // holding.
        return equipmentType switch
        {
            EquipmentType.Headwear => EquipmentSlotType.Headwear,
            EquipmentType.Amulet => EquipmentSlotType.Amulet,
            EquipmentType.Top => EquipmentSlotType.Top,
            EquipmentType.Bottom => EquipmentSlotType.Bottom,
            EquipmentType.Gloves => EquipmentSlotType.Gloves,
            EquipmentType.Shoes => EquipmentSlotType.Shoes,
            EquipmentType.Weapon => EquipmentSlotType.Weapon,
            EquipmentType.Ring => EquipmentSlotType.Ring,
            _ => throw new ArgumentOutOfRangeException(nameof(equipmentType), equipmentType, null)
        };
    }
    /// <summary>
    /// 識別IDから、強化枠リストに有効な強化があるかどうかを返します。
    /// </summary>
    /// <param name="enhancementItemIdentifier"></param>
    /// <param name="slots"></param>
    /// <returns></returns>
    public static bool IsValidEnhancement(ItemIdentifier enhancementItemIdentifier, List<EnhancementSlot> slots)
    {
        // True as soon as one slot accepts the fragment; an empty slot list, or an identifier that
        // is not a fragment, gives false.
        return slots.Any(s => IsValidSlot(enhancementItemIdentifier, s));
    }
    /// <summary>
    /// 識別ID、強化枠が有効な組み合わせかどうかを返します。
    /// </summary>
    /// <param name="identifier"></param>
    /// <param name="slot"></param>
    /// <returns></returns>
    public static bool IsValidSlot(ItemIdentifier identifier, EnhancementSlot slot)
    {
        // Identifiers outside the fragment table map to None and are rejected here, before the
        // grade table is consulted.
        var attribute = GetEnhancementAttributeByItemIdentifier(identifier);
        if (attribute == StatModifier.None)
        {
            return false;
        }

        // The grade comes from a separate table, so an identifier listed in the attribute table
        // but missing from the grade table would still be rejected at this point.
        var grade = GetEnhancementGradeByIdentifier(identifier);
        if (grade == EnhancementGrade.None)
        {
            return false;
        }

        // Only a slot with the same attribute accepts the fragment, and only when the fragment
        // raises its grade: an open slot takes any grade, a graded one only a higher grade.
        return slot.Attribute == attribute && grade > slot.Grade;
    }

    /// <summary>
    /// 識別IDから、有効な強化属性を返します。
    /// </summary>
    /// <param name="enhancementItemIdentifier"></param>
    /// <returns></returns>
    public static StatModifier GetEnhancementAttributeByItemIdentifier(ItemIdentifier enhancementItemIdentifier)
    {
        // Eight attributes each have an F, E and D fragment, which gives 24 identifiers; the grade
        // suffix does not affect the result here, so LifeSpiritFragmentGradeF and
        // LifeSpiritFragmentGradeD both give MaxLifeFixed.
        return enhancementItemIdentifier switch
        {
            ItemIdentifier.LifeSpiritFragmentGradeF => StatModifier.MaxLifeFixed,
            ItemIdentifier.LifeSpiritFragmentGradeE => StatModifier.MaxLifeFixed,
            ItemIdentifier.LifeSpiritFragmentGradeD => StatModifier.MaxLifeFixed,
            ItemIdentifier.ManaSpiritFragmentGradeF => StatModifier.MaxManaFixed,
            ItemIdentifier.ManaSpiritFragmentGradeE => StatModifier.MaxManaFixed,
            ItemIdentifier.ManaSpiritFragmentGradeD => StatModifier.MaxManaFixed,
            ItemIdentifier.WisdomSpiritFragmentGradeF => StatModifier.WisdomFixed,
            ItemIdentifier.WisdomSpiritFragmentGradeE => StatModifier.WisdomFixed,
            ItemIdentifier.WisdomSpiritFragmentGradeD => StatModifier.WisdomFixed,
            ItemIdentifier.DexteritySpiritFragmentGradeF => StatModifier.DexterityFixed,
            ItemIdentifier.DexteritySpiritFragmentGradeE => StatModifier.DexterityFixed,
            ItemIdentifier.DexteritySpiritFragmentGradeD => StatModifier.DexterityFixed,
            ItemIdentifier.WillpowerSpiritFragmentGradeF => StatModifier.WillpowerFixed,
            ItemIdentifier.WillpowerSpiritFragmentGradeE => StatModifier.WillpowerFixed,
            ItemIdentifier.WillpowerSpiritFragmentGradeD => StatModifier.WillpowerFixed,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeF => StatModifier.MovementSpeedFixed,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeE => StatModifier.MovementSpeedFixed,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeD => StatModifier.MovementSpeedFixed,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeF => StatModifier.CriticalChanceFixed,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeE => StatModifier.CriticalChanceFixed,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeD => StatModifier.CriticalChanceFixed,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeF => StatModifier.DamageReductionIgnoreFixed,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeE => StatModifier.DamageReductionIgnoreFixed,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeD => StatModifier.DamageReductionIgnoreFixed,
            _ => StatModifier.None
        };
    }
    /// <summary>
    /// 識別IDから、高次元相剤のEnhancementGradeを返します。
    /// </summary>
    /// <param name="enhancementItemIdentifier"></param>
    /// <returns></returns>
    public static EnhancementGrade GetEnhancementGradeByIdentifier(ItemIdentifier enhancementItemIdentifier)
    {
        // Covers the same 24 identifiers as the attribute table, grouped by grade instead of by
        // attribute; a fragment added to one table needs a matching entry in the other, or
        // IsValidSlot rejects it.
        return enhancementItemIdentifier switch
        {
            ItemIdentifier.LifeSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.ManaSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.WisdomSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.DexteritySpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.WillpowerSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeF => EnhancementGrade.F,
            ItemIdentifier.LifeSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.ManaSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.WisdomSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.DexteritySpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.WillpowerSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeE => EnhancementGrade.E,
            ItemIdentifier.LifeSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.ManaSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.WisdomSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.DexteritySpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.WillpowerSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.MovementSpeedSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.CriticalChanceSpiritFragmentGradeD => EnhancementGrade.D,
            ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeD => EnhancementGrade.D,
            _ => EnhancementGrade.None
        };
    }
}
