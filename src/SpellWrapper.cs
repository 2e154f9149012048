/*
 * Shows one spell's name, level and icon in a row, lets the spell be dragged off the spells page,
 * builds its tooltip, and controls a level-up button. SetSpellAttributes must run first: until
 * then the identifier is null, so dragging, tooltips and increments do nothing and the button
 * stays disabled. Unallocated-point events recheck the button.
 */
using Godot;

public partial class SpellWrapper : HBoxContainer
{
	[Export] private TextureButton _spellLevelIncrementButton;
	[Export] private Label _spellLevelLabel;
	[Export] private Label _spellNameLabel;
	[Export] private TextureRect _spellSymbol;

	/// <summary>
	/// Loaded once for the class and shared by every row, and each tooltip request instantiates a
	/// new copy.
	/// </summary>
	private static readonly PackedScene _spellTooltipScene = ResourceLoader.Load<PackedScene>(path: "res://user_interface/tooltips/spell_tooltip/spell_tooltip.tscn", typeHint: null, cacheMode: ResourceLoader.CacheMode.Reuse);
	private SpellIdentifier? _spellIdentifier;
	private int _spellLevel;

	/// <summary>
	/// The handler is attached at construction and removed when the node leaves the tree, so a
	/// removed row stops reacting to point changes.
	/// </summary>
	public SpellWrapper() => Events.PlayerUnallocatedSpellPointsChanged += OnPlayerUnallocatedSpellPointsChanged;
	public override void _ExitTree() => Events.PlayerUnallocatedSpellPointsChanged -= OnPlayerUnallocatedSpellPointsChanged;

	public override Variant _GetDragData(Vector2 atPosition)
	{
		// Returning an empty Variant means there is nothing to drag.
		if (_spellIdentifier is null) return default;

		if (_spellSymbol is not null) Events.InvokeEntityDragInitiated(dragSource: DragSource.SpellsPage, texture: _spellSymbol.Texture);

		return new SpellDragData(DragSource.SpellsPage, _spellIdentifier.Value);
	}

	public void SetSpellAttributes(SpellIdentifier spellIdentifier, int spellLevel)
	{
		_spellIdentifier = spellIdentifier;
		_spellLevel = spellLevel;
		_spellNameLabel?.SetText(SpellDisplayHandler.GetDisplayName(spellIdentifier: spellIdentifier));
		UpdateSpellLevel(spellLevel: spellLevel);
		Texture2D spellSymbol = SpellDisplayHandler.GetIcon(spellIdentifier: spellIdentifier);
		if (spellSymbol is not null) _spellSymbol?.SetTexture(texture: spellSymbol);
	}
	private void UpdateSpellLevel(int spellLevel) => _spellLevelLabel?.SetText(spellLevel.ToString());
	public void UpdateIncrementButton(bool hasUnallocatedSpellPoints)
	{
		// Disabled if any one of these holds: no points, no spell, or already at max level. For
		// example, level 5 against a max of 5 stays disabled even with points available.
		bool disabled = (!hasUnallocatedSpellPoints || !_spellIdentifier.HasValue || (_spellLevel >= SpellData.GetSpellMaxLevel(spellIdentifier: _spellIdentifier.Value)));
		_spellLevelIncrementButton?.SetDisabled(disabled);
	}
	public override GodotObject _MakeCustomTooltip(string text)
	{
		if (!_spellIdentifier.HasValue) return null;

		SpellTooltip spellTooltip = _spellTooltipScene.Instantiate<SpellTooltip>();
		spellTooltip.SpellIdentifier = _spellIdentifier.Value;
		spellTooltip.SpellLevel = _spellLevel;
		return spellTooltip;
	}
	private void OnSpellLevelIncrementButtonPressed()
	{
		if (!_spellIdentifier.HasValue) return;
		_spellLevel++;
		UpdateSpellLevel(spellLevel: _spellLevel);
		// Treats the point as spent, so the button stays disabled until a points-changed event
		// reports more than zero again.
		UpdateIncrementButton(hasUnallocatedSpellPoints: false);
		Events.InvokePlayerSpellLevelIncremented(spellIdentifier: _spellIdentifier.Value);
	}
	private void OnPlayerUnallocatedSpellPointsChanged(int unallocatedSpellPoints) => UpdateIncrementButton(hasUnallocatedSpellPoints: unallocatedSpellPoints > 0);
}
