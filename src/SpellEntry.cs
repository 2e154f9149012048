/*
 * Drives one row of a spell list, showing a spell's name, icon, level, lock button and level-up
 * button. Initialize stores the spell and class and fills the name and icon. SetState decides
 * which controls show and whether the row can be dragged. SetLevel stores the level and
 * re-evaluates the level-up button. Tooltips and drag data are built from the stored spell, level
 * and class.
 */
using Godot;

public partial class SpellEntry : HBoxContainer
{
	private int _level;
	/// <summary>
	/// None means no spell yet, so tooltips, dragging and level-ups do nothing.
	/// </summary>
	private SpellIdentifier _spellIdentifier = SpellIdentifier.None;
	private CharacterClass _characterClass = CharacterClass.Mage;
	private bool _draggable;

	[Export]
	private TextureButton _spellLevelIncrementButton;
	[Export]
	private Label _levelLabel;
	[Export]
	private Label _nameLabel;
	[Export]
	private TextureRect _symbol;
	[Export]
	private TextureButton _lockButton;

	private static readonly PackedScene _spellTooltipScene = GD.Load<PackedScene>("res://user_interface/tooltips/spell_tooltip/spell_tooltip.tscn");

	public override GodotObject _MakeCustomTooltip(string text)
	{
		// Returning null builds no custom spell tooltip.
		if (_spellIdentifier == SpellIdentifier.None)
		{
			return null;
		}

		var spellTooltip = _spellTooltipScene.Instantiate<SpellTooltip>();
		spellTooltip.SpellIdentifier = _spellIdentifier;
		spellTooltip.SpellLevel = _level;
		spellTooltip.CharacterClass = _characterClass;
		
		return spellTooltip;
	}

	public override Variant _GetDragData(Vector2 atPosition)
	{
		if (_spellIdentifier == SpellIdentifier.None || _draggable == false)
		{
			// A default (nil) Variant starts no drag, so only an Unlocked row with a spell can be
			// dragged.
			return default;
		}

		if (_symbol is not null)
		{
			// The drag event fires only when the icon node exists, but the drag data is returned
			// either way.
			Events.InvokeEntityDragInitiated(DragSource.SpellsPage, _symbol.GetTexture());
		}
		
		return new SpellDragData(DragSource.SpellsPage, _spellIdentifier);
	}

	public void Initialize(SpellIdentifier spellIdentifier, CharacterClass characterClass)
	{
		_spellIdentifier = spellIdentifier;
		_characterClass = characterClass;
		_nameLabel?.SetText(SpellDisplayHandler.GetDisplayName(_spellIdentifier));
		RefreshSymbol(characterClass);
	}

	public void SetState(SpellEntryState spellEntryState)
	{
		_lockButton?.SetVisible(spellEntryState == SpellEntryState.Locked);
		// Locked and Unlocked show the icon; every other state makes it transparent.
		_symbol?.SetSelfModulate(spellEntryState is SpellEntryState.Locked or SpellEntryState.Unlocked ? Colors.White : Global.Transparent);
		_spellLevelIncrementButton?.SetVisible(spellEntryState == SpellEntryState.Unlocked);
		_draggable = spellEntryState == SpellEntryState.Unlocked;
	}

	public void SetLevel(int level, int unallocatedSpellPoints)
	{
		_level = level;
		_levelLabel?.SetText(_level.ToString());
		RefreshIncrementButton(unallocatedSpellPoints > 0);
	}

	public void RefreshIncrementButton(bool hasUnallocatedSpellPoints)
	{
		// For example, level 3 of a spell whose maximum is 3 stays disabled even with points left.
		var isDisabled = hasUnallocatedSpellPoints == false || _spellIdentifier == SpellIdentifier.None || _level >= SpellData.GetSpellMaxLevel(_spellIdentifier);
		_spellLevelIncrementButton?.SetDisabled(isDisabled);
	}

	private void RefreshSymbol(CharacterClass characterClass)
	{
		_symbol?.SetTexture(SpellDisplayHandler.GetIcon(_spellIdentifier, characterClass));
	}

	private void OnLockButtonPressed()
	{
		// Unlocking hides both buttons and makes the icon transparent until a later SetState call.
		SetState(SpellEntryState.Unlocking);
		Nodes.RpcHandler?.SendPlayerSpellUnlockRequest(_spellIdentifier);
	}

	private void OnLevelIncrementButtonPressed()
	{
		if (_spellIdentifier == SpellIdentifier.None)
		{
			return;
		}
		
		// Passing 0 disables the button until RefreshIncrementButton is called again with points.
		SetLevel(_level + 1, 0);
		Events.InvokePlayerSpellLevelIncremented(_spellIdentifier);
	}
}
