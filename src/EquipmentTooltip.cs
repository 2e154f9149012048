/*
 * Fills a tooltip for one equipment item and keeps it current. SetData stores the item's unique
 * identifier and the player level, fills the stat rows and creates one enhancement slot display
 * per slot. While the tooltip is in the tree, it listens for equipment slot change events. When an
 * event carries an item with the stored identifier, it redraws the stats and updates the existing
 * slot displays in place instead of creating new ones.
 */
using System.Collections.Generic;
using Godot;

public partial class EquipmentTooltip : VBoxContainer
{
    [Export]
    private HBoxContainer _attackContainer;
    [Export]
    private Label _attackValue;
    [Export]
    private Label _bonusEffectLabel;
    [Export]
    private HBoxContainer _criticalChanceContainer;
    [Export]
    private Label _criticalChanceValue;
    [Export]
    private HBoxContainer _damageReductionIgnoreContainer;
    [Export]
    private Label _damageReductionIgnoreValue;
    [Export]
    private HBoxContainer _defenseContainer;
    [Export]
    private Label _defenseValue;
    [Export]
    private HBoxContainer _dexterityContainer;
    [Export]
    private Label _dexterityValue;
    [Export]
    private Label _enhancedBonusEffectLabel;
    [Export]
    private HBoxContainer _enhancementSlotsContainer;
    [Export]
    private Label _equipmentLevel;
    [Export]
    private Label _equipmentName;
    [Export]
    private HBoxContainer _lifeContainer;
    [Export]
    private Label _lifeValue;
    [Export]
    private HBoxContainer _manaContainer;
    [Export]
    private Label _manaValue;
    [Export]
    private HBoxContainer _movementSpeedContainer;
    [Export]
    private Label _movementSpeedValue;
    [Export]
    private HBoxContainer _willpowerContainer;
    [Export]
    private Label _willpowerValue;
    [Export]
    private HBoxContainer _wisdomContainer;
    [Export]
    private Label _wisdomValue;

    /// <summary>
    /// Kept from SetData so that event-driven redraws compare the required level against the same
    /// player level.
    /// </summary>
    private int _playerLevel;
    private string _uniqueIdentifier;

    /// <summary>
    /// Static, so the scene is loaded once and shared by every tooltip instance.
    /// </summary>
    private static readonly PackedScene _enhancementSlotDisplayScene = GD.Load<PackedScene>("res://user_interface/equipment_panel/equipment_slot/enhancement_slot_display/enhancement_slot_display.tscn");
    /// <summary>
    /// Theme override path for a Label's font colour; setting it recolours only that label.
    /// </summary>
    private static readonly StringName _fontColorPropertyPath = new ("theme_override_colors/font_color");

    /// <summary>
    /// Subscribing here and unsubscribing in _ExitTree stops the static event from calling a
    /// tooltip that has left the tree.
    /// </summary>
    public override void _EnterTree()
    {
        Events.PlayerEquipmentSlotChanged += OnPlayerEquipmentSlotChanged;
    }

    public override void _ExitTree()
    {
        Events.PlayerEquipmentSlotChanged -= OnPlayerEquipmentSlotChanged;
    }

    public void SetData(EquipmentItem equipmentItem, int playerLevel)
    {
        _uniqueIdentifier = equipmentItem.UniqueIdentifier;
        _playerLevel = playerLevel;
        DisplayItemAttributes(equipmentItem, playerLevel);
        SetEnhancementData(equipmentItem.Slots);
    }

    /// <summary>
    /// Each stat row shows base plus enhanced value and hides its container when both are zero or
    /// less. For example, Life 20 and EnhancedLife 5 display "25". This method never shows a hidden
    /// row again, so a row hidden on one call stays hidden on later redraws.
    /// </summary>
    private void DisplayItemAttributes(EquipmentItem item, int playerLevel)
    {
        _equipmentName?.SetText(ItemDisplayHandler.GetItemLabel(item.Identifier, CosmeticColor.None));
        _equipmentLevel?.SetText($"Level {item.RequiredLevel}");
        // The warning colour applies only when the requirement exceeds the player's level, for
        // example 12 against 10. Nothing here sets the colour back.
        if (item.RequiredLevel  > playerLevel)
            _equipmentLevel?.Set(_fontColorPropertyPath, UserInterface.WarningFontColor);

        if (item.Life > 0 || item.EnhancedLife > 0)
            _lifeValue?.SetText($"{item.Life + item.EnhancedLife}");
        else
            _lifeContainer?.Hide();       
        if (item.Mana > 0 || item.EnhancedMana > 0)
            _manaValue?.SetText($"{item.Mana + item.EnhancedMana}");
        else
            _manaContainer?.Hide();  
        // Attack and defense check only their base values; they have no enhanced part.
        if (item.Attack > 0)
            _attackValue?.SetText($"{item.Attack}");
        else
            _attackContainer?.Hide();  
        if (item.Defense > 0)
            _defenseValue?.SetText($"{item.Defense}");
        else
            _defenseContainer?.Hide(); 
        if (item.Wisdom > 0 || item.EnhancedWisdom > 0) 
            _wisdomValue?.SetText($"{item.Wisdom + item.EnhancedWisdom}");
        else
            _wisdomContainer?.Hide();      
        if (item.Dexterity > 0 || item.EnhancedDexterity > 0) 
            _dexterityValue?.SetText($"{item.Dexterity + item.EnhancedDexterity}");
        else
            _dexterityContainer?.Hide();
        if (item.Willpower > 0 || item.EnhancedWillpower > 0) 
            _willpowerValue?.SetText($"{item.Willpower + item.EnhancedWillpower}");
        else
            _willpowerContainer?.Hide(); 
        if (item.MovementSpeed > 0 || item.EnhancedMovementSpeed > 0) 
            _movementSpeedValue?.SetText($"{item.MovementSpeed + item.EnhancedMovementSpeed}");
        else
            _movementSpeedContainer?.Hide();      
        // These values are floats, printed with default formatting and a percent sign, so 2.5 plus
        // 1 shows "3.5%".
        if (item.CriticalChance > 0f || item.EnhancedCriticalChance > 0f) 
            _criticalChanceValue?.SetText($"{item.CriticalChance + item.EnhancedCriticalChance}%");
        else
            _criticalChanceContainer?.Hide();      
        if (item.DamageReductionIgnore > 0f || item.EnhancedDamageReductionIgnore > 0f)
            _damageReductionIgnoreValue?.SetText($"{item.DamageReductionIgnore + item.EnhancedDamageReductionIgnore}%");
        else
            _damageReductionIgnoreContainer?.Hide();
        // Unlike the stat rows, this label is shown again explicitly, so it follows each redraw.
        if (item.BonusEffect != StatModifier.None)
        {
            _bonusEffectLabel?.SetText(ItemDisplayHandler.GetBuffEffectLabel(item.BonusEffect, item.BonusEffectValue));
            _bonusEffectLabel?.Show();
        }
        else
        {
            _bonusEffectLabel?.Hide();
        }
    }

    /// <summary>
    /// Displays are appended in slot order, so child i of the container belongs to slot i;
    /// UpdateEnhancementData relies on that order.
    /// </summary>
    private void SetEnhancementData(List<EnhancementSlot> slots)
    {
        foreach(EnhancementSlot slot in slots)
        {
            EnhancementSlotDisplay enhancementDisplay = _enhancementSlotDisplayScene.Instantiate<EnhancementSlotDisplay>();
            // The display joins the tree before its data is set.
            _enhancementSlotsContainer?.AddChild(enhancementDisplay);
            enhancementDisplay.SetEnhancementData(slot.Attribute, slot.Grade);
        }
    }

    /// <summary>
    /// Reuses the displays created by SetEnhancementData, matching by index. Children that are not
    /// an EnhancementSlotDisplay are skipped.
    /// </summary>
    private void UpdateEnhancementData(List<EnhancementSlot> slots)
    {
        for(int i = 0; i < slots.Count; i++)
        {
            if (_enhancementSlotsContainer?.GetChild(i) is not EnhancementSlotDisplay enhancementSlot)
                continue;

            enhancementSlot.SetEnhancementData(slots[i].Attribute, slots[i].Grade);
        }
    }

    /// <summary>
    /// Ignores null items and every item except the one this tooltip was built for; the slot type
    /// plays no part in the match.
    /// </summary>
    private void OnPlayerEquipmentSlotChanged(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
        if (equipmentItem == null || equipmentItem.UniqueIdentifier != _uniqueIdentifier)
            return;

        DisplayItemAttributes(equipmentItem, _playerLevel);
        UpdateEnhancementData(equipmentItem.Slots);
    }
}
