using System;
using Godot;

/// <summary>
/// Tooltip component that displays detailed attributes and properties of equipment items.
/// Shows item name, level, stat requirements, bonuses, and enhancement slots in an organized format.
/// Extends VBoxContainer to provide structured layout for equipment information display.
/// </summary>
public partial class EquipmentAttributesTooltip : VBoxContainer
{
    /// <summary>Container holding attack-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _attackContainer;

    /// <summary>Label displaying attack stat values (single value or min-max range)</summary>
    [Export]
    private Label _attackValue;

    /// <summary>Label displaying special bonus effects granted by the equipment</summary>
    [Export]
    private Label _bonusEffectLabel;

    /// <summary>Container holding critical chance UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _criticalChanceContainer;

    /// <summary>Label displaying critical chance percentage values</summary>
    [Export]
    private Label _criticalChanceValue;

    /// <summary>Container holding damage reduction ignore UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _damageReductionIgnoreContainer;

    /// <summary>Label displaying damage reduction ignore percentage values</summary>
    [Export]
    private Label _damageReductionIgnoreValue;

    /// <summary>Container holding defense-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _defenseContainer;

    /// <summary>Label displaying defense stat values (single value or min-max range)</summary>
    [Export]
    private Label _defenseValue;

    /// <summary>Container holding dexterity-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _dexterityContainer;

    /// <summary>Label displaying dexterity stat values (single value or min-max range)</summary>
    [Export]
    private Label _dexterityValue;

    /// <summary>Container for enhancement slot display instances</summary>
    [Export]
    private HBoxContainer _enhancementSlotsContainer;

    /// <summary>Label displaying the required level to use the equipment item</summary>
    [Export]
    private Label _equipmentLevel;

    /// <summary>Label displaying the name of the equipment item</summary>
    [Export]
    private Label _equipmentName;

    /// <summary>Container holding life-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _lifeContainer;

    /// <summary>Label displaying life/health stat values (single value or min-max range)</summary>
    [Export]
    private Label _lifeValue;

    /// <summary>Container holding mana-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _manaContainer;

    /// <summary>Label displaying mana stat values (single value or min-max range)</summary>
    [Export]
    private Label _manaValue;

    /// <summary>Container holding movement speed-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _movementSpeedContainer;

    /// <summary>Label displaying movement speed stat values (single value or min-max range)</summary>
    [Export]
    private Label _movementSpeedValue;

    /// <summary>Container holding willpower-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _willpowerContainer;

    /// <summary>Label displaying willpower stat values (single value or min-max range)</summary>
    [Export]
    private Label _willpowerValue;

    /// <summary>Container holding wisdom-related UI elements for conditional visibility</summary>
    [Export]
    private HBoxContainer _wisdomContainer;

    /// <summary>Label displaying wisdom stat values (single value or min-max range)</summary>
    [Export]
    private Label _wisdomValue;

    /// <summary>Label displaying enhancement slot count information</summary>
    [Export]
    private Label _slotCountValue;

    /// <summary>
    /// The slot display scene is loaded once for the type and shared by every tooltip instance.
    /// Every instance made in SetData comes from this one resource.
    /// </summary>
    private static readonly PackedScene _enhancementSlotDisplayScene =
        ResourceLoader.Load<PackedScene>(
            "res://user_interface/equipment_panel/equipment_slot/enhancement_slot_display/enhancement_slot_display.tscn");

    /// <summary>
    /// The theme override is addressed by its property path, so Set can recolour this one label
    /// without touching the shared theme. It is cached as a static StringName so each call reuses
    /// the same name instead of building a new one.
    /// </summary>
    private static readonly StringName _fontColorPropertyPath = new("theme_override_colors/font_color");

    /// <summary>
    /// Populates the tooltip with equipment attributes and properties.
    /// Updates all UI elements to display item information, stat requirements, bonuses, and enhancement slots.
    /// </summary>
    /// <param name="itemIdentifier">Identifier of the item whose label is displayed</param>
    /// <param name="equipmentAttributes">Equipment attributes containing stats, requirements, and enhancement slot information</param>
    /// <param name="playerLevel">The player's current level, compared against the required level</param>
    public void SetData(ItemIdentifier itemIdentifier, IEquipmentAttributes equipmentAttributes, int playerLevel)
    {
        // Every exported node is reached through the null-conditional operator, so a node left
        // unassigned in the scene is skipped instead of throwing. equipmentAttributes itself is
        // not guarded and must not be null.
        _equipmentName?.SetText(ItemDisplayHandler.GetItemLabel(itemIdentifier));
        _equipmentLevel?.SetText($"Level {equipmentAttributes.RequiredLevel}");

        // The warning colour applies only when the required level is strictly above the player's
        // level, so a player at exactly the required level sees the label in its normal colour.
        if (equipmentAttributes.RequiredLevel > playerLevel)
            _equipmentLevel?.Set(_fontColorPropertyPath, UserInterface.WarningFontColor);
        // Each stat row is shown only when its maximum is positive, so an item whose maximum is
        // zero has the row hidden. When min and max are equal a single value is printed; for
        // example 5 and 5 give "5", while 3 and 7 give "3 ~ 7". The same pattern repeats for the
        // integer stats below.
        if (equipmentAttributes.MaxLife > 0)
            _lifeValue?.SetText(equipmentAttributes.MinLife == equipmentAttributes.MaxLife
                ? $"{equipmentAttributes.MinLife}"
                : $"{equipmentAttributes.MinLife} ~ {equipmentAttributes.MaxLife}");
        else
            _lifeContainer?.Hide();

        if (equipmentAttributes.MaxMana > 0)
            _manaValue?.SetText(equipmentAttributes.MinMana == equipmentAttributes.MaxMana
                ? $"{equipmentAttributes.MinMana}"
                : $"{equipmentAttributes.MinMana} ~ {equipmentAttributes.MaxMana}");
        else
            _manaContainer?.Hide();

        if (equipmentAttributes.MaxAttack > 0)
            _attackValue?.SetText(equipmentAttributes.MinAttack == equipmentAttributes.MaxAttack
                ? $"{equipmentAttributes.MinAttack}"
                : $"{equipmentAttributes.MinAttack} ~ {equipmentAttributes.MaxAttack}");
        else
            _attackContainer?.Hide();

        if (equipmentAttributes.MaxDefense > 0)
            _defenseValue?.SetText(equipmentAttributes.MinDefense == equipmentAttributes.MaxDefense
                ? $"{equipmentAttributes.MinDefense}"
                : $"{equipmentAttributes.MinDefense} ~ {equipmentAttributes.MaxDefense}");
        else
            _defenseContainer?.Hide();

        if (equipmentAttributes.MaxWisdom > 0)
            _wisdomValue?.SetText(equipmentAttributes.MinWisdom == equipmentAttributes.MaxWisdom
                ? $"{equipmentAttributes.MinWisdom}"
                : $"{equipmentAttributes.MinWisdom} ~ {equipmentAttributes.MaxWisdom}");
        else
            _wisdomContainer?.Hide();

        if (equipmentAttributes.MaxDexterity > 0)
            _dexterityValue?.SetText(equipmentAttributes.MinDexterity == equipmentAttributes.MaxDexterity
                ? $"{equipmentAttributes.MinDexterity}"
                : $"{equipmentAttributes.MinDexterity} ~ {equipmentAttributes.MaxDexterity}");
        else
            _dexterityContainer?.Hide();

        if (equipmentAttributes.MaxWillpower > 0)
            _willpowerValue?.SetText(equipmentAttributes.MinWillpower == equipmentAttributes.MaxWillpower
                ? $"{equipmentAttributes.MinWillpower}"
                : $"{equipmentAttributes.MinWillpower} ~ {equipmentAttributes.MaxWillpower}");
        else
            _willpowerContainer?.Hide();

        if (equipmentAttributes.MaxMovementSpeed > 0)
            _movementSpeedValue?.SetText(equipmentAttributes.MinMovementSpeed == equipmentAttributes.MaxMovementSpeed
                ? $"{equipmentAttributes.MinMovementSpeed}"
                : $"{equipmentAttributes.MinMovementSpeed} ~ {equipmentAttributes.MaxMovementSpeed}");
        else
            _movementSpeedContainer?.Hide();

        // Percentage stats are doubles compared with Equals, so only exactly equal values collapse
        // to one number. The percent sign is added once after the range, so 1.5 and 3 give "1.5 ~
        // 3%", and 2 and 2 give "2%".
        if (equipmentAttributes.MaxCriticalChance > 0.0)
            _criticalChanceValue?.SetText(equipmentAttributes.MinCriticalChance.Equals(equipmentAttributes.MaxCriticalChance)
                ? $"{equipmentAttributes.MinCriticalChance}%"
                : $"{equipmentAttributes.MinCriticalChance} ~ {equipmentAttributes.MaxCriticalChance}%");
        else
            _criticalChanceContainer?.Hide();

        if (equipmentAttributes.MaxDamageReductionIgnore > 0.0)
            _damageReductionIgnoreValue?.SetText(equipmentAttributes.MinDamageReductionIgnore.Equals(equipmentAttributes.MaxDamageReductionIgnore)
                ? $"{equipmentAttributes.MinDamageReductionIgnore}%"
                : $"{equipmentAttributes.MinDamageReductionIgnore} ~ {equipmentAttributes.MaxDamageReductionIgnore}%");
        else
            _damageReductionIgnoreContainer?.Hide();

        // Unlike the stat rows, the bonus label is shown explicitly as well as hidden, so its
        // visibility always follows the current item.
        if (equipmentAttributes.BonusEffect != StatModifier.None)
        {
            // The label text is built from the effect together with its min and max values, so the
            // range formatting here is left to ItemDisplayHandler.
            _bonusEffectLabel?.SetText(ItemDisplayHandler.GetBuffEffectLabel(equipmentAttributes.BonusEffect, equipmentAttributes.MinBonusEffectValue, equipmentAttributes.MaxBonusEffectValue));
            _bonusEffectLabel?.Show();
        }
        else
        {
            _bonusEffectLabel?.Hide();
        }

        // The slot count row has no visibility check, so an item with no slots still shows "0". It
        // uses the same single-value or range format as the stats.
        _slotCountValue?.SetText(equipmentAttributes.MinSlotCount == equipmentAttributes.MaxSlotCount
            ? $"{equipmentAttributes.MinSlotCount}"
            : $"{equipmentAttributes.MinSlotCount} ~ {equipmentAttributes.MaxSlotCount}");

        // One display is created per entry in SlotAttributes, so the number of slot widgets
        // follows that collection rather than the slot count printed above.
        foreach (var slotAttribute in equipmentAttributes.SlotAttributes)
        {
            // The generic Instantiate casts the scene root, so the root node of that scene must be
            // an EnhancementSlotDisplay.
            var enhancementSlotDisplay = _enhancementSlotDisplayScene.Instantiate<EnhancementSlotDisplay>();
            // EnhancementGrade.None is passed because a tooltip describes the item's slots rather
            // than any enhancement placed in them.
            enhancementSlotDisplay.SetEnhancementData(slotAttribute, EnhancementGrade.None);
            // The display receives its data before it is added to the container.
            _enhancementSlotsContainer?.AddChild(enhancementSlotDisplay);
        }
    }
}
