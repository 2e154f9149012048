using Godot;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Unit tests for the EnhancementHandler class.
/// </summary>
public sealed partial class EnhancementHandlerTests : Node {
    /// <summary>
    /// Tests the IsValidEnhancement method with a valid enhancement scenario.
    /// </summary>
    [Test]
    public void TestIsValidEnhancement_ValidEnhancement_ReturnsTrue() {
        // Arrange
        var equipmentEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Life, EnhancementGrade.C } // Current: Grade C
        };

        // Act
        bool result = EnhancementHandler.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeB, equipmentEnhancements); // Enhance to Grade B

        // Assert
        Assert.IsTrue(result, "Should return true for valid enhancement");
    }

    /// <summary>
    /// Tests the IsValidEnhancement method with the same grade enhancement.
    /// </summary>
    [Test]
    public void TestIsValidEnhancement_SameGrade_ReturnsFalse() {
        // Arrange
        var equipmentEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Life, EnhancementGrade.B } // Current: Grade B
        };

        // Act
        bool result = EnhancementHandler.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeB, equipmentEnhancements); // Enhance to Grade B

        // Assert
        Assert.IsFalse(result, "Should return false for same grade enhancement"); // Same grade should not be valid
    }

    /// <summary>
    /// Tests the IsValidEnhancement method with a lower grade enhancement.
    /// </summary>
    [Test]
    public void TestIsValidEnhancement_LowerGrade_ReturnsFalse() {
        // Arrange
        var equipmentEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Life, EnhancementGrade.A } // Current: Grade A
        };

        // Act
        bool result = EnhancementHandler.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeB, equipmentEnhancements); // Enhance to Grade B (lower)

        // Assert
        Assert.IsFalse(result, "Should return false for lower grade enhancement"); // Lower grade should not be valid
    }

    /// <summary>
    /// Tests the IsValidEnhancement method with a missing attribute in equipment enhancements.
    /// </summary>
    [Test]
    public void TestIsValidEnhancement_MissingAttribute_ReturnsFalse() {
        // Arrange
        var equipmentEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Mana, EnhancementGrade.C } // Current: Mana Grade C
        };

        // Act
        bool result = EnhancementHandler.IsValidEnhancement(ItemIdentifier.LifeSpiritFragmentGradeB, equipmentEnhancements); // Try to enhance Life

        // Assert
        Assert.IsFalse(result, "Should return false for missing attribute"); // Life attribute is missing, so enhancement should not be valid
    }

    /// <summary>
    /// Tests the IsValidEnhancement method with a non-enhancement item.
    /// </summary>
    [Test]
    public void TestIsValidEnhancement_NonEnhancementItem_ReturnsFalse() {
        // Arrange
        var equipmentEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Life, EnhancementGrade.C } // Current: Grade C
        };

        // Act
        bool result = EnhancementHandler.IsValidEnhancement(ItemIdentifier.SmallLifePotion, equipmentEnhancements); // Not an enhancement item

        // Assert
        Assert.IsFalse(result, "Should return false for non-enhancement item");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid Life enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_ValidLifeEnhancement_UpdatesEquipment() {
        // GenerateItem returns a general item, so the cast assumes BasicStaff is created as an
        // EquipmentItem. Every GenerateEnhancedEquipment test below starts from this staff.
        EquipmentItem equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Life, EnhancementGrade.C }
        };
        // Grades live on the item only as the encoded Slots value. The starting grade is written
        // through the same encoder that the handler's output is read back with, so each test also
        // covers the encode/decode round trip.
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.LifeSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedLife > 0, "Enhanced Life should be greater than 0");
        // The raised stat alone doesn't show the new grade was stored. Decoding Slots confirms the
        // attribute now reads as grade B.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.Life], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with an invalid enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_InvalidEnhancement_ReturnsSameEquipment() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        // Together with the C-to-B test, this fixes the grade order as C below B below A. A B
        // fragment on an A slot is a downgrade and must be refused.
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade> {
            { EnhancementAttribute.Life, EnhancementGrade.A } // Enhance to B while current is A
        };
        // The Slots value is set before the call, so the assertion below compares against this
        // encoded value, not the staff's default.
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.LifeSpiritFragmentGradeB, equipment);

        // Assert
        Assert.Equal(equipment.Slots, resultEquipment.Slots, "Equipment slots should remain unchanged for invalid enhancement"); // Slots should remain unchanged
        // This relies on a freshly generated BasicStaff having EnhancedLife of 0. If the base item
        // ever carries enhanced Life, this assertion fails even when the handler refuses
        // correctly.
        Assert.Equal(0, resultEquipment.EnhancedLife, "Enhanced Life should remain 0 for invalid enhancement"); // Enhanced Life should remain 0
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid Mana enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_ManaEnhancement_UpdatesEnhancedMana() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Mana, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.ManaSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedMana > 0, "Enhanced Mana should be greater than 0");
        // Each attribute test repeats the same check: decode the result's Slots and read back only
        // the attribute that was enhanced.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.Mana], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid Wisdom enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_WisdomEnhancement_UpdatesEnhancedWisdom() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Wisdom, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.WisdomSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedWisdom > 0, "Enhanced Wisdom should be greater than 0");
        // Wisdom follows the same C-to-B path as Life and Mana. A failure here but not there
        // points to that attribute's branch in the handler.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.Wisdom], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid Dexterity enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_DexterityEnhancement_UpdatesEnhancedDexterity() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Dexterity, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.DexteritySpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedDexterity > 0, "Enhanced Dexterity should be greater than 0");
        // Same decode-and-check as the other attributes, for Dexterity.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.Dexterity], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid Willpower enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_WillpowerEnhancement_UpdatesEnhancedWillpower() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.Willpower, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.WillpowerSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedWillpower > 0, "Enhanced Willpower should be greater than 0");
        // Same decode-and-check as the other attributes, for Willpower.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.Willpower], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid MovementSpeed enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_MovementSpeedEnhancement_UpdatesEnhancedMovementSpeed() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.MovementSpeed, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.MovementSpeedSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedMovementSpeed > 0, "Enhanced MovementSpeed should be greater than 0");
        // Same decode-and-check as the other attributes, for MovementSpeed.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.MovementSpeed], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid CriticalChance enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_CriticalChanceEnhancement_UpdatesEnhancedCriticalChance() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.CriticalChance, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.CriticalChanceSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedCriticalChance > 0, "Enhanced CriticalChance should be greater than 0");
        // Same decode-and-check as the other attributes, for CriticalChance.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.CriticalChance], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a valid DamageReductionIgnore enhancement.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_DamageReductionIgnoreEnhancement_UpdatesEnhancedDamageReductionIgnore() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        var initialEnhancements = new Dictionary<EnhancementAttribute, EnhancementGrade>
        {
            { EnhancementAttribute.DamageReductionIgnore, EnhancementGrade.C }
        };
        equipment.Slots = EquipmentData.GetEncodedSlotsValue(initialEnhancements);

        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeB, equipment);

        // Assert
        Assert.IsTrue(resultEquipment.EnhancedDamageReductionIgnore > 0, "Enhanced DamageReductionIgnore should be greater than 0");
        // Same decode-and-check as the other attributes, for DamageReductionIgnore.
        var decodedSlots = EquipmentData.GetDecodedSlotsValue(resultEquipment.Slots);
        Assert.Equal(EnhancementGrade.B, decodedSlots[EnhancementAttribute.DamageReductionIgnore], "Enhancement grade should be updated to B");
    }

    /// <summary>
    /// Tests the GenerateEnhancedEquipment method with a Spell enhancement that is not yet implemented.
    /// </summary>
    [Test]
    public void TestGenerateEnhancedEquipment_SpellEnhancement_DoesNotUpdateYet() {
        // Arrange
        var equipment = (EquipmentItem)ItemData.GenerateItem(ItemIdentifier.BasicStaff);
        // Act
        EquipmentItem resultEquipment = EnhancementHandler.GenerateEnhancedEquipment(ItemIdentifier.BonusEffectSpiritFragmentGradeA, equipment);

        // Assert
        Assert.Equal(equipment.Slots, resultEquipment.Slots, "Equipment slots should remain unchanged for unimplemented spell enhancement");
    }

    /// <summary>
    /// Tests the GetEnhancementAttributeByItemIdentifier method.
    /// </summary>
    [Test]
    public void TestGetEnhancementAttributeByItemIdentifier() {
        // Use reflection to access the private static method
        MethodInfo? method = typeof(EnhancementHandler).GetMethod(
            "GetEnhancementAttributeByItemIdentifier",
            BindingFlags.NonPublic | BindingFlags.Static
        );

        // The method is found by its name as a string. Renaming it or making it an instance method
        // makes GetMethod return null, and this assertion reports that before the Invoke calls
        // below would throw.
        Assert.IsTrue(method is not null, "Method GetEnhancementAttributeByItemIdentifier should exist");

        // Test LifeSpiritFragmentGradeA (Life)
        var result = (EnhancementAttribute?)method!.Invoke(null, new object[] { ItemIdentifier.LifeSpiritFragmentGradeA });
        // Invoke returns a boxed object, so the result is cast to a nullable enum. The explicit
        // type argument makes both sides compare as EnhancementAttribute?.
        Assert.Equal<EnhancementAttribute?>(EnhancementAttribute.Life, result, "LifeSpiritFragmentGradeA should return Life attribute");

        // Test ManaSpiritFragmentGradeB (Mana)
        result = (EnhancementAttribute?)method.Invoke(null, new object[] { ItemIdentifier.ManaSpiritFragmentGradeB });
        Assert.Equal<EnhancementAttribute?>(EnhancementAttribute.Mana, result, "ManaSpiritFragmentGradeB should return Mana attribute");

        // Test WisdomSpiritFragmentGradeC (Wisdom)
        result = (EnhancementAttribute?)method.Invoke(null, new object[] { ItemIdentifier.WisdomSpiritFragmentGradeC });
        Assert.Equal<EnhancementAttribute?>(EnhancementAttribute.Wisdom, result, "WisdomSpiritFragmentGradeC should return Wisdom attribute");

        // Test BonusEffectSpiritFragmentGradeA (None)
        result = (EnhancementAttribute?)method.Invoke(null, new object[] { ItemIdentifier.BonusEffectSpiritFragmentGradeA });
        // Bonus effect fragments map to None rather than to a stat. This is why the spell test
        // above expects the staff's Slots to stay unchanged.
        Assert.Equal<EnhancementAttribute?>(EnhancementAttribute.None, result, "SpellSpiritFragmentGradeA should return None attribute");

        // Test non-enhancement item (NatureStaff)
        result = (EnhancementAttribute?)method.Invoke(null, new object[] { ItemIdentifier.NatureStaff });
        // A non-fragment item gives None instead of throwing. Callers can therefore pass any item
        // identifier and treat None as unsupported.
        Assert.Equal<EnhancementAttribute?>(EnhancementAttribute.None, result, "Non-enhancement item should return None attribute");
    }

    /// <summary>
    /// Tests the GetEnhancementGradeByIdentifier method.
    /// </summary>
    [Test]
    public void TestGetEnhancementGradeByIdentifier() {
        // Use reflection to access the private static method
        MethodInfo? method = typeof(EnhancementHandler).GetMethod(
            "GetEnhancementGradeByIdentifier",
            BindingFlags.NonPublic | BindingFlags.Static
        );

        // Same name-based lookup as the attribute test. A rename or signature change shows up here
        // as a failed existence check.
        Assert.IsTrue(method is not null, "Method GetEnhancementGradeByIdentifier should exist");

        // Test LifeSpiritFragmentGradeA
        var result = (EnhancementGrade?)method!.Invoke(null, new object[] { ItemIdentifier.LifeSpiritFragmentGradeA });
        // The grade is read from the fragment identifier alone. The same grade A comes back
        // whatever the attribute.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.A, result, "LifeSpiritFragmentGradeA should return grade A");

        // Test ManaSpiritFragmentGradeB
        result = (EnhancementGrade?)method.Invoke(null, new object[] { ItemIdentifier.ManaSpiritFragmentGradeB });
        // Grade B taken from a Mana fragment shows that grade lookup works apart from the Life
        // entries.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.B, result, "ManaSpiritFragmentGradeB should return grade B");

        // Test WisdomSpiritFragmentGradeC
        result = (EnhancementGrade?)method.Invoke(null, new object[] { ItemIdentifier.WisdomSpiritFragmentGradeC });
        // Grade C is the lowest of the three grades used in these tests.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.C, result, "WisdomSpiritFragmentGradeC should return grade C");

        // Test non-enhancement item (SmallManaPotion to verify None return)
        result = (EnhancementGrade?)method.Invoke(null, new object[] { ItemIdentifier.SmallManaPotion });
        // Non-fragment items give the None grade. IsValidEnhancement rejects SmallLifePotion in
        // the tests above, and that refusal is consistent with this None result.
        Assert.Equal<EnhancementGrade?>(EnhancementGrade.None, result, "Non-enhancement item should return None grade");
    }
}
