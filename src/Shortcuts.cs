/*
 * Shortcut buttons on the HUD: pressing one toggles a panel or book tab on the user interface, or
 * raises a teleport player action. Hovering slides the button a few pixels from its rest position,
 * and leaving slides it back. Each button has its own tween and its own rest position, which
 * _Ready captures. The class can also attach one helper arrow to the inventory button and switch
 * the house button's tooltip between house and dungeon wording.
 */
using Godot;

public partial class Shortcuts : Control
{
    private const float ShortcutPositionTweenDuration = 0.07f;
    private const string HouseShortcutTooltip = "House";
    private const string ExitDungeonShortcutTooltip = "Exit Dungeon";
    /// <summary>
    /// Loaded once for the type; the Reuse cache mode lets this load share an already cached copy
    /// of the scene.
    /// </summary>
    private static readonly PackedScene _helperArrowScene = ResourceLoader.Load<PackedScene>("res://user_interface/helper_arrow/helper_arrow.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);

    /// <summary>
    /// Hover offsets added to each button's rest position, e.g. cosmetics resting at (100, 50)
    /// moves to (95, 48).
    /// </summary>
    private readonly Vector2 _cosmeticsShortcutPositionTweenOffset = new(-5f, -2f);
    private readonly Vector2 _craftingShortcutPositionTweenOffset = new(-4f, 4f);
    private readonly Vector2 _equipmentShortcutPositionTweenOffset = new(-6f, 0);
    private readonly Vector2 _houseShortcutPositionTweenOffset = new(0f, 6f);
    private readonly Vector2 _inventoryShortcutPositionTweenOffset = new(3f, -3f);
    private readonly Vector2 _spellsShortcutPositionTweenOffset = new(2f, 5f);

    /// <summary>
    /// One NodePath shared by every tween, so each hover does not build a new path.
    /// </summary>
    private readonly NodePath _positionNodePath = new("position");

    /// <summary>
    /// The running tween per button is kept so the next hover or exit can kill it first; otherwise
    /// two tweens would drive the same position at once.
    /// </summary>
    private Tween _cosmeticsShortcutTween;
    private Tween _craftingShortcutTween;
    private Tween _equipmentShortcutTween;
    private Tween _houseShortcutTween;
    private Tween _inventoryShortcutTween;
    private Tween _spellsShortcutTween;
    [Export] private TextureButton _cosmeticsShortcut;
    /// <summary>
    /// Rest positions are the targets for mouse exit and the base for hover offsets.
    /// </summary>
    private Vector2 _cosmeticsShortcutInitialPosition;
    [Export] private TextureButton _craftingShortcut;
    private Vector2 _craftingShortcutInitialPosition;
    [Export] private TextureButton _equipmentShortcut;
    private Vector2 _equipmentShortcutInitialPosition;
    [Export] private TextureButton _houseShortcut;
    private Vector2 _houseShortcutInitialPosition;
    [Export] private TextureButton _inventoryShortcut;
    private Vector2 _inventoryShortcutInitialPosition;
    [Export] private TextureButton _spellsShortcut;
    private Vector2 _spellsShortcutInitialPosition;
    [Export] private UserInterface _userInterface;
    /// <summary>
    /// The arrow currently shown, or null; it lets at most one arrow exist at a time.
    /// </summary>
    private HelperArrow _inventoryHelperArrow;

    public override void _Ready()
    {
        // These must be read before any hover tween moves a button, or a partial offset would
        // become the rest position; a missing button gets Zero but is never tweened.
        _inventoryShortcutInitialPosition = _inventoryShortcut?.Position ?? Vector2.Zero;
        _cosmeticsShortcutInitialPosition = _cosmeticsShortcut?.Position ?? Vector2.Zero;
        _equipmentShortcutInitialPosition = _equipmentShortcut?.Position ?? Vector2.Zero;
        _craftingShortcutInitialPosition = _craftingShortcut?.Position ?? Vector2.Zero;
        _spellsShortcutInitialPosition = _spellsShortcut?.Position ?? Vector2.Zero;
        _houseShortcutInitialPosition = _houseShortcut?.Position ?? Vector2.Zero;
    }

    public void DisplayInventoryHelperArrow()
    {
        // Does nothing without a button to point at or while an arrow is already shown, so
        // repeated calls never stack arrows.
        if (_inventoryShortcut == null || _inventoryHelperArrow != null) return;

        var helperArrow = _helperArrowScene.Instantiate<HelperArrow>();
        // The arrow is set up with the inventory button and a fixed (-200, -40) offset before it
        // is added as a child.
        helperArrow.Initialize(_inventoryShortcut, new Vector2(-200f, -40f), false);
        // Clearing the field when the arrow leaves the tree lets a later call show a new one.
        helperArrow.TreeExiting += () => _inventoryHelperArrow = null;

        AddChild(helperArrow);
        _inventoryHelperArrow = helperArrow;
    }

    public void DisplayDungeonContext(bool inDungeon)
    {
        // inDungeon true gives "Exit Dungeon", false gives "House"; without a house button nothing
        // changes.
        _houseShortcut?.SetTooltipText(inDungeon ? ExitDungeonShortcutTooltip : HouseShortcutTooltip);
    }

    private void OnInventoryShortcutPressed()
    {
        _userInterface?.ToggleBookTab(BookPanel.Tab.Inventory);
    }

    private void OnEquipmentShortcutPressed()
    {
        _userInterface?.ToggleEquipmentPanel();
    }

    private void OnCosmeticsShortcutPressed()
    {
        _userInterface?.ToggleCosmeticsPanel();
    }

    private void OnCraftingShortcutPressed()
    {
        _userInterface?.ToggleCraftingPanel();
    }

    private void OnSpellsShortcutPressed()
    {
        // The spells button toggles the book's Stats tab, not a tab of its own.
        _userInterface?.ToggleBookTab(BookPanel.Tab.Stats);
    }

    private void OnHouseShortcutPressed()
    {
        // Unlike the other buttons, the house button goes through Events rather than the user
        // interface.
        Events.InvokePlayerActionInitiated(PlayerAction.Teleport);
    }

    private void OnInventoryShortcutMouseEntered()
    {
        if (_inventoryShortcut == null) return;

        // The old tween is killed before a new one starts, and FromCurrent begins at wherever the
        // button is now. If the mouse leaves halfway through a hover, the return starts from that
        // halfway point and still takes the full 0.07 seconds.
        _inventoryShortcutTween?.Kill();
        _inventoryShortcutTween = CreateTween();
        _inventoryShortcutTween.TweenProperty(_inventoryShortcut, _positionNodePath, _inventoryShortcutInitialPosition + _inventoryShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnInventoryShortcutMouseExited()
    {
        if (_inventoryShortcut == null) return;

        _inventoryShortcutTween?.Kill();
        _inventoryShortcutTween = CreateTween();
        // Exit always targets the exact rest position, so a button cannot drift after repeated
        // hovers.
        _inventoryShortcutTween.TweenProperty(_inventoryShortcut, _positionNodePath, _inventoryShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnEquipmentShortcutMouseEntered()
    {
        if (_equipmentShortcut == null) return;

        _equipmentShortcutTween?.Kill();
        _equipmentShortcutTween = CreateTween();
        // Equipment moves 6 pixels left on hover, e.g. from (40, 10) to (34, 10).
        _equipmentShortcutTween.TweenProperty(_equipmentShortcut, _positionNodePath, _equipmentShortcutInitialPosition + _equipmentShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnEquipmentShortcutMouseExited()
    {
        if (_equipmentShortcut == null) return;

        _equipmentShortcutTween?.Kill();
        _equipmentShortcutTween = CreateTween();
        // Exit returns equipment to its rest position.
        _equipmentShortcutTween.TweenProperty(_equipmentShortcut, _positionNodePath, _equipmentShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnCosmeticsShortcutMouseEntered()
    {
        if (_cosmeticsShortcut == null) return;

        _cosmeticsShortcutTween?.Kill();
        _cosmeticsShortcutTween = CreateTween();
        // Cosmetics moves 5 left and 2 up on hover.
        _cosmeticsShortcutTween.TweenProperty(_cosmeticsShortcut, _positionNodePath, _cosmeticsShortcutInitialPosition + _cosmeticsShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnCosmeticsShortcutMouseExited()
    {
        if (_cosmeticsShortcut == null) return;

        _cosmeticsShortcutTween?.Kill();
        _cosmeticsShortcutTween = CreateTween();
        // Exit returns cosmetics to its rest position.
        _cosmeticsShortcutTween.TweenProperty(_cosmeticsShortcut, _positionNodePath, _cosmeticsShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnCraftingShortcutMouseEntered()
    {
        if (_craftingShortcut == null) return;

        _craftingShortcutTween?.Kill();
        _craftingShortcutTween = CreateTween();
        // Crafting moves 4 left and 4 down on hover.
        _craftingShortcutTween.TweenProperty(_craftingShortcut, _positionNodePath, _craftingShortcutInitialPosition + _craftingShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnCraftingShortcutMouseExited()
    {
        if (_craftingShortcut == null) return;

        _craftingShortcutTween?.Kill();
        _craftingShortcutTween = CreateTween();
        // Exit returns crafting to its rest position.
        _craftingShortcutTween.TweenProperty(_craftingShortcut, _positionNodePath, _craftingShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnSpellsShortcutMouseEntered()
    {
        if (_spellsShortcut == null) return;

        _spellsShortcutTween?.Kill();
        _spellsShortcutTween = CreateTween();
        // Spells moves 2 right and 5 down on hover.
        _spellsShortcutTween.TweenProperty(_spellsShortcut, _positionNodePath, _spellsShortcutInitialPosition + _spellsShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnSpellsShortcutMouseExited()
    {
        if (_spellsShortcut == null) return;

        _spellsShortcutTween?.Kill();
        _spellsShortcutTween = CreateTween();
        // Exit returns spells to its rest position.
        _spellsShortcutTween.TweenProperty(_spellsShortcut, _positionNodePath, _spellsShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnHouseShortcutMouseEntered()
    {
        if (_houseShortcut == null) return;

        _houseShortcutTween?.Kill();
        _houseShortcutTween = CreateTween();
        // House moves straight down by 6 on hover, e.g. from (0, 20) to (0, 26).
        _houseShortcutTween.TweenProperty(_houseShortcut, _positionNodePath, _houseShortcutInitialPosition + _houseShortcutPositionTweenOffset, ShortcutPositionTweenDuration).FromCurrent();
    }

    private void OnHouseShortcutMouseExited()
    {
        if (_houseShortcut == null) return;

        _houseShortcutTween?.Kill();
        _houseShortcutTween = CreateTween();
        // Exit returns the house button to its rest position.
        _houseShortcutTween.TweenProperty(_houseShortcut, _positionNodePath, _houseShortcutInitialPosition, ShortcutPositionTweenDuration).FromCurrent();
    }
}
