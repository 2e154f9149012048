// Stand-in for the Godot engine: the nodes that the game's scene files hold although no code
// names them (no exported member, path or scene file of theirs leads to them), so that the scene
// stand-in cannot find them from the code. A scene file puts them under a node of its own; here,
// for each class of the game, the classes of the nodes that a scene holds under a node of that
// class, and how many of each. Also what else the scene files set that the code cannot tell.
using System.Collections.Generic;

namespace Godot;

internal static class SceneContent
{
    internal static readonly Dictionary<string, (string Class, int Count)[]> Under = new()
    {
        // The item bar under the user interface, with one slot for each item_bar_slot_N action.
        ["UserInterface"] = [("ItemBar", 1)],
        ["ItemBar"] = [("ItemBarSlot", 8)],
        // The book's pages; the inventories of each category and the currency on the inventory
        // page, the stats and spells on the stats page.
        ["BookPanel"] = [("InventoryPage", 1), ("StatsPage", 1), ("QuestsPage", 1), ("SocialPage", 1), ("SettingsPage", 1), ("BestiaryPage", 1)],
        ["InventoryPage"] = [("PlayerCurrencyDisplay", 1), ("ConsumablesInventory", 1), ("EquipmentInventory", 1), ("CosmeticsInventory", 1), ("MiscellaneousInventory", 1)],
        ["StatsPage"] = [("StatsPanel", 1), ("SpellsPanel", 1)],
        // The other pages of the book: party and party quest; the audio and graphics settings
        // beside the key bindings, as in the main menu's settings.
        ["SocialPage"] = [("PartyPanel", 1), ("PartyQuestPanel", 1)],
        ["SettingsPage"] = [("Audio", 1), ("Graphics", 1), ("KeyBindings", 1)],
        // The minimap on its layer.
        ["MinimapLayer"] = [("MinimapFrame", 1)],
        // Storage and crafting hide the book: the storage panel holds the player's inventories
        // beside its own slots, crafting the equipment that unique ingredients are dragged from.
        ["StoragePanel"] = [("ConsumablesInventory", 1), ("EquipmentInventory", 1), ("CosmeticsInventory", 1), ("MiscellaneousInventory", 1)],
        ["CraftingPanel"] = [("EquipmentInventory", 1)],
        // The main menu's settings: the audio and graphics pages.
        ["SettingsMenu"] = [("Audio", 1), ("Graphics", 1)],
    };

    /// <summary>
    /// The nodes of the game's classes that a scene file (by its name) holds by name under its
    /// root: the player's house map the marker where the house stands; the house its areas for
    /// furniture on the ground, on the wall and on the ceiling.
    /// </summary>
    internal static readonly Dictionary<string, (string Class, string Name)[]> InFile = new()
    {
        ["player_house"] = [("DynamicSceneMarker", "HouseMarker")],
        ["house"] = [("FurniturePlacementArea", "Ground"), ("FurniturePlacementArea", "Wall"), ("FurniturePlacementArea", "Ceiling")],
    };

    /// <summary>
    /// Exported values that a scene sets on a node of a class under a node of another
    /// (Parent/Class.member): the book's audio settings show the character pitch.
    /// </summary>
    internal static readonly Dictionary<string, object> Values = new() { ["SettingsPage/Audio._includeCharacterSettings"] = true };

    /// <summary>
    /// Members whose node stands inside another member's node (Class.member: the other member):
    /// the audio settings' pitch slider in the pitch row, which hides with it.
    /// </summary>
    internal static readonly Dictionary<string, string> Inside = new() { ["Audio._characterPitchSlider"] = "_characterPitchContainer" };

    /// <summary>
    /// The nodes that a scene holds before the others under a node of a class: the user
    /// interface's bars come before its panels, so the spell bar is ready before the book's key
    /// bindings are loaded.
    /// </summary>
    internal static readonly Dictionary<string, string[]> First = new() { ["UserInterface"] = ["SpellBar"] };

    /// <summary>The classes whose scenes start hidden: panels that the game shows when asked, and the expression wheel.</summary>
    internal static readonly HashSet<string> Hidden = ["DestroyItemPanel", "MoveItemPanel", "ExpressionWheel"];

    /// <summary>
    /// The exported timers that the scenes make one-shot (Class.member): those that the game starts
    /// with a duration as a single delay.
    /// </summary>
    internal static readonly HashSet<string> OneShot =
    [
        "PlayerSpellHandler._spellCastTimer", "PlayerSpellHandler._spellChargeTimer", "PlayerSprite._customFaceTimer",
        "PlayerSprite._faceBlinkTimer", "SkunkGasCloud._durationTimer",
    ];

    /// <summary>The group that the scenes put each node of a class in.</summary>
    internal static readonly Dictionary<string, string> Groups = new() { ["DynamicSceneMarker"] = "DynamicSceneMarkers" };

    /// <summary>
    /// Members that hold a node of their own although another node of the scene has one of their
    /// type and name (Class.member): the popup's invitation and the quest rewards have a stamp
    /// each, as has each party quest option; the party quest panel has its own track button.
    /// </summary>
    internal static readonly HashSet<string> OwnParts =
    [
        "QuestRewardsSection._acceptStamp", "PartyQuestOption._acceptStamp", "PartyQuestPanel._trackButton",
    ];

    /// <summary>
    /// Handlers that the scenes connect to a control whose name is not the one in the handler's
    /// (Class.Handler: the member that holds the control).
    /// </summary>
    internal static readonly Dictionary<string, string> Connected = new()
    {
        ["Graphics.OnXSmallResolutionButtonPressed"] = "_xsmallResolutionButton",
        ["Graphics.OnCursorSizeSmallButtonPressed"] = "_smallCursorSizeButton",
        ["Graphics.OnCursorSizeMediumButtonPressed"] = "_mediumCursorSizeButton",
        ["Graphics.OnCursorSizeLargeButtonPressed"] = "_largeCursorSizeButton",
        ["Graphics.OnShowEnemyLifeToggled"] = "_showEnemyLifeButton",
        ["Graphics.OnShowEnemyNamesToggled"] = "_showEnemyNamesButton",
        ["SpellEntry.OnLevelIncrementButtonPressed"] = "_spellLevelIncrementButton",
    };

    /// <summary>
    /// The animations that show (true) or hide (false) the node that holds their AnimationPlayer:
    /// the popup message (invitations, quest rewards) opens and closes by its animations.
    /// </summary>
    internal static readonly Dictionary<(string Holder, string Animation), bool> Shows = new()
    {
        [("PopupMessage", "Open")] = true,
        [("PopupMessage", "Close")] = false,
    };
}
