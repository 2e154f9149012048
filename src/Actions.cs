/*
 * Holds the game's input action identifiers as shared StringName fields, created once so callers
 * can pass them to Godot input checks without converting a string each time. BaseActions then
 * pairs most of these identifiers with a readable label. Static fields initialize in textual
 * order, so that dictionary must stay below every field it uses as a key.
 */
using System.Collections.Generic;
using Godot;

/// <summary>
/// The class has no instance state; every member is a static field set once during type
/// initialization.
/// </summary>
public static class Actions
{
    // For keybindings that players can assign we use single word, all lowercase separated by underscores

    public static readonly StringName BasicAttack = new StringName("basic_attack");
    public static readonly StringName Interact = new StringName("interact");
    public static readonly StringName ToggleBookPanel = new StringName("toggle_book_panel");
    public static readonly StringName ToggleCosmeticsPanel = new StringName("toggle_cosmetics_panel");
    public static readonly StringName ToggleCraftingPanel = new StringName("toggle_crafting_panel");
    public static readonly StringName ToggleEquipmentPanel = new StringName("toggle_equipment_panel");
    public static readonly StringName ToggleExpressionWheel = new StringName("toggle_expression_wheel");
    public static readonly StringName ToggleMinimap = new StringName("toggle_minimap");
    public static readonly StringName TogglePictureMode = new StringName("toggle_picture_mode");
    public static readonly StringName ToggleQuestTracker = new StringName("toggle_quest_tracker");

    public static readonly StringName Exit = new StringName("exit");
    public static readonly StringName Screenshot = new StringName("screenshot");
    public static readonly StringName FocusChat = new StringName("focus_chat");

    public static readonly StringName MoveLeft = new StringName("move_left");
    public static readonly StringName MoveRight = new StringName("move_right");
    public static readonly StringName MoveUp = new StringName("move_up");
    public static readonly StringName MoveDown = new StringName("move_down");
    public static readonly StringName Jump = new StringName("jump");
    public static readonly StringName Crouch = new StringName("crouch");

    /// <summary>
    /// The spell slots use the shorter spell_N strings, while the item bar slots spell out
    /// item_bar_slot_N. The action string therefore cannot be guessed from the field name.
    /// </summary>
    public static readonly StringName SpellBarSlot1 = new StringName("spell_1");
    public static readonly StringName SpellBarSlot2 = new StringName("spell_2");
    public static readonly StringName SpellBarSlot3 = new StringName("spell_3");
    public static readonly StringName SpellBarSlot4 = new StringName("spell_4");
    public static readonly StringName SpellBarSlot5 = new StringName("spell_5");
    public static readonly StringName SpellBarSlot6 = new StringName("spell_6");

    /// <summary>
    /// There are eight item bar slots against six spell slots, and BaseActions labels each of the
    /// fourteen.
    /// </summary>
    public static readonly StringName ItemBarSlot1 = new StringName("item_bar_slot_1");
    public static readonly StringName ItemBarSlot2 = new StringName("item_bar_slot_2");
    public static readonly StringName ItemBarSlot3 = new StringName("item_bar_slot_3");
    public static readonly StringName ItemBarSlot4 = new StringName("item_bar_slot_4");
    public static readonly StringName ItemBarSlot5 = new StringName("item_bar_slot_5");
    public static readonly StringName ItemBarSlot6 = new StringName("item_bar_slot_6");
    public static readonly StringName ItemBarSlot7 = new StringName("item_bar_slot_7");
    public static readonly StringName ItemBarSlot8 = new StringName("item_bar_slot_8");

    /// <summary>
    /// GrabFocus and ReleaseFocus, like ToggleAdminPanel below, have no entry in BaseActions, so
    /// nothing that reads labels from that dictionary will see them.
    /// </summary>
    public static readonly StringName GrabFocus = new StringName("grab_focus");
    public static readonly StringName ReleaseFocus = new StringName("release_focus");

    // Game management
    public static readonly StringName ToggleAdminPanel = new StringName("toggle_admin_panel");

    /// <summary>
    /// Maps 33 action identifiers to display labels. Entries go through Dictionary.Add, so a
    /// repeated key throws during type initialization and makes the whole Actions class unusable. A
    /// key field declared below this line would still be null here and would throw as well. Labels
    /// may contain spaces and a slash, as in "Interact/Enter Portal", because they are display text
    /// rather than action names.
    /// </summary>
    public static readonly Dictionary<StringName, StringName> BaseActions = new Dictionary<StringName, StringName>
    {
        { MoveLeft, new StringName("Move Left") },
        { MoveRight, new StringName("Move Right") },
        { MoveUp, new StringName("Move Up") },
        { MoveDown, new StringName("Move Down") },
        { Jump, new StringName("Jump") },
        { Crouch, new StringName("Crouch") },

        { BasicAttack, new StringName("Basic Attack") },
        { Interact, new StringName("Interact/Enter Portal") },
        { ToggleCosmeticsPanel, new StringName("View Cosmetics") },
        { ToggleCraftingPanel, new StringName("View Crafting Panel") },
        { ToggleBookPanel, new StringName("View Book") },
        { ToggleEquipmentPanel, new StringName("View Equipment") },
        { ToggleQuestTracker , new StringName("Toggle Quest Tracker") },
        { ToggleExpressionWheel, new StringName("Toggle Expressions") },
        { ToggleMinimap, new StringName("Toggle Minimap") },
        { TogglePictureMode, new StringName("Toggle Picture Mode") },

        { SpellBarSlot1, new StringName("Spell 1") },
        { SpellBarSlot2, new StringName("Spell 2") },
        { SpellBarSlot3, new StringName("Spell 3") },
        { SpellBarSlot4, new StringName("Spell 4") },
        { SpellBarSlot5, new StringName("Spell 5") },
        { SpellBarSlot6, new StringName("Spell 6") },

        { ItemBarSlot1, new StringName("Item Bar Slot 1") },
        { ItemBarSlot2, new StringName("Item Bar Slot 2") },
        { ItemBarSlot3, new StringName("Item Bar Slot 3") },
        { ItemBarSlot4, new StringName("Item Bar Slot 4") },
        { ItemBarSlot5, new StringName("Item Bar Slot 5") },
        { ItemBarSlot6, new StringName("Item Bar Slot 6") },
        { ItemBarSlot7, new StringName("Item Bar Slot 7") },
        { ItemBarSlot8, new StringName("Item Bar Slot 8") },

        { Exit, new StringName("Exit") },
        { Screenshot, new StringName("Take Screenshot") },
        { FocusChat, new StringName("Focus Chat") },
    };
}
