/*
 * Tests for EquipmentData, picked up by TestRunner as void methods marked [Test] and failing
 * through Assert exceptions. The first group calls IsValidEnhancement with a single-slot
 * enhancement list and a grade E life fragment, varying the slot's stat and grade to pin down when
 * the fragment is accepted. The other two groups fetch the lookup methods by reflection as public
 * static members, invoke them with sample items and cast the boxed result to a nullable enum
 * before comparing.
 */
using Godot;
using System;

/// <summary>
/// Unit tests for EquipmentData static class.
/// </summary>
public sealed partial class EquipmentDataTests : Node
{
    #region IsValidEnhancement Tests

    [Test]
    public void TestIsValidEnhancement_ValidEnhancement_ReturnsTrue()
    {
        // The slot holds the stat a life fragment raises at grade F, which the grade E fragment is
        // expected to improve on.
        var enhancements = new System.Collections.Generic.List<EnhancementSlot>
        {
            new() { Attribute = StatModifier.MaxLifeFixed, Grade = EnhancementGrade.F }
        };

        bool result = EquipmentData.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeE, enhancements);

        Assert.IsTrue(result, "Should return true for valid enhancement");
    }

    [Test]
    public void TestIsValidEnhancement_SameGrade_ReturnsFalse()
    {
        // The slot's grade equals the fragment's, so no upgrade is expected.
        var enhancements = new System.Collections.Generic.List<EnhancementSlot>
        {
            new() { Attribute = StatModifier.MaxLifeFixed, Grade = EnhancementGrade.E }
        };

        bool result = EquipmentData.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeE, enhancements);

        Assert.IsFalse(result, "Should return false for same grade enhancement");
    }

    [Test]
    public void TestIsValidEnhancement_LowerGrade_ReturnsFalse()
    {
        // With a grade D slot the grade E fragment is expected to be rejected as well.
        var enhancements = new System.Collections.Generic.List<EnhancementSlot>
        {
            new() { Attribute = StatModifier.MaxLifeFixed, Grade = EnhancementGrade.D }
        };

        bool result = EquipmentData.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeE, enhancements);

        Assert.IsFalse(result, "Should return false for lower grade enhancement");
    }

    [Test]
    public void TestIsValidEnhancement_MissingAttribute_ReturnsFalse()
    {
        // The list has only the mana stat, so the life fragment has no matching slot.
        var enhancements = new System.Collections.Generic.List<EnhancementSlot>
        {
            new() { Attribute = StatModifier.MaxManaFixed, Grade = EnhancementGrade.F }
        };

        bool result = EquipmentData.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeE, enhancements);

        Assert.IsFalse(result, "Should return false for missing attribute");
    }

    [Test]
    public void TestIsValidEnhancement_NonEnhancementItem_ReturnsFalse()
    {
        var enhancements = new System.Collections.Generic.List<EnhancementSlot>
        {
            new() { Attribute = StatModifier.MaxLifeFixed, Grade = EnhancementGrade.F }
        };

        // A potion is not a fragment, so even a matching grade F life slot gives false.
        bool result = EquipmentData.IsValidEnhancement(ItemIdentifier.SmallLifePotion, enhancements);

        Assert.IsFalse(result, "Should return false for non-enhancement item");
    }

    #endregion

    #region GetEnhancementAttributeByItemIdentifier Tests

    [Test]
    public void TestGetEnhancementAttributeByItemIdentifier()
    {
        // If no public static method has this name, method is null and the next assert throws
        // before Invoke is reached.
        var method = typeof(EquipmentData).GetMethod("GetEnhancementAttributeByItemIdentifier",
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
        
        Assert.IsTrue(method != null, "Method GetEnhancementAttributeByItemIdentifier should exist");
        
        var result1 = method.Invoke(null, new object[] { ItemIdentifier.LifeSpiritFragmentGradeF });
        // Casting the boxed result to StatModifier? unboxes it; a null result would fail the
        // comparison instead of throwing.
        Assert.Equal<StatModifier?>(StatModifier.MaxLifeFixed, (StatModifier?)result1, "LifeSpiritFragmentGradeA should return Life attribute");

        var result2 = method.Invoke(null, new object[] { ItemIdentifier.ManaSpiritFragmentGradeE });
        Assert.Equal<StatModifier?>(StatModifier.MaxManaFixed, (StatModifier?)result2, "ManaSpiritFragmentGradeB should return Mana attribute");

        var result3 = method.Invoke(null, new object[] { ItemIdentifier.WisdomSpiritFragmentGradeF });
        Assert.Equal<StatModifier?>(StatModifier.WisdomFixed, (StatModifier?)result3, "WisdomSpiritFragmentGradeC should return Wisdom attribute");

        var result4 = method.Invoke(null, new object[] { ItemIdentifier.NatureStaff });
        // An item that is not a fragment is expected to map to StatModifier.None rather than null.
        Assert.Equal<StatModifier?>(StatModifier.None, (StatModifier?)result4, "Non-enhancement item should return None attribute");
    }

    #endregion

    #region GetEnhancementGradeByIdentifier Tests

    [Test]
    public void TestGetEnhancementGradeByIdentifier()
    {
        var method = typeof(EquipmentData).GetMethod("GetEnhancementGradeByIdentifier",
            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
        
        Assert.IsTrue(method != null, "Method GetEnhancementGradeByIdentifier should exist");
        
        var result1 = method.Invoke(null, new object[] { ItemIdentifier.LifeSpiritFragmentGradeD });
        // Each fragment's grade is expected to match the grade in its item name, here D.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.D, (EnhancementGrade?)result1, "LifeSpiritFragmentGradeA should return grade A");

        var result2 = method.Invoke(null, new object[] { ItemIdentifier.ManaSpiritFragmentGradeE });
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.E, (EnhancementGrade?)result2, "ManaSpiritFragmentGradeB should return grade B");

        var result3 = method.Invoke(null, new object[] { ItemIdentifier.WisdomSpiritFragmentGradeF });
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.F, (EnhancementGrade?)result3, "WisdomSpiritFragmentGradeC should return grade C");

        var result4 = method.Invoke(null, new object[] { ItemIdentifier.SmallManaPotion });
        // Items that are not fragments are expected to yield EnhancementGrade.None, not null.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.None, (EnhancementGrade?)result4, "Non-enhancement item should return None grade");
    }

    #endregion
}
