/*
 * Shows a book-style panel whose tab buttons switch the active page, slide on hover and play
 * sounds. Setting ActiveTab (from the tab press handlers) calls ProcessSelectedTab, which marks
 * the chosen tab pressed and disabled and the others released and enabled. It also slides the sort
 * tab into view only on the inventory page and then raises ActiveTabSet. The rest positions that
 * _Ready records are the targets every hover tween returns to, so _Ready has to run before any
 * hover handler fires. The sound player is static, so every instance shares the first one that is
 * found.
 */
using Godot;

public partial class BookPanel : Control
{
	// Sound effect player.
	private static SoundEffectPlayer _soundEffectPlayer;

	// Tab tweening constants.
	private const float TabPositionTweenDuration = 0.10f; // Duration of the tween for tab positions.

	// Offset constants for tab positions.
	private static readonly Vector2 _sortInventoryTabHiddenOffset = new(38, 0.0f);
	/// <summary>
	/// On hover the sort tab moves 5 pixels left, while the hidden offset pushes it 38 pixels
	/// right; a tab resting at (100, 50) hides at (138, 50) and hovers at (95, 50).
	/// </summary>
	private static readonly Vector2 _sortInventoryTabPositionTweenOffset = new(-5, 0.0f);
	/// <summary>
	/// Godot's y axis points down, so subtracting 10 from y lifts a hovered tab 10 pixels upward.
	/// </summary>
	private static readonly Vector2 _tabPositionTweenOffset = new(0.0f, -10.0f);

	// Book panel tab NodePath constants.
	private static readonly NodePath _positionNodePath = new("position"); // Cached node path for the 'position' property.

	// Book panel nodes.
	[Export] private TextureButton _bestiaryTab;
	/// <summary>
	/// Each exported tab may be left unassigned, so every use of these fields checks for null
	/// first.
	/// </summary>
	[Export] private TextureButton _exitTab;
	[Export] private TextureButton _inventoryTab;
	[Export] private TextureButton _questsTab;
	[Export] private TextureButton _settingsTab;
	[Export] private TextureButton _socialTab;
	[Export] private TextureButton _sortInventoryTab;
	[Export] private TextureButton _statsTab;
	
	// Book panel initial positions.
	private Vector2 _bestiaryTabInitialPosition, _exitTabInitialPosition, _inventoryTabInitialPosition, _questsTabInitialPosition, _settingsTabInitialPosition, _socialTabInitialPosition, _sortInventoryTabHiddenPosition, _sortInventoryTabInitialPosition, _statsTabInitialPosition;
	
	// Book panel tabs.
	public enum Tab { Inventory, Bestiary, Stats, Quests, Social, Settings }
	/// <summary>
	/// Starts as Inventory, the first enum member, which is why _Ready must apply the initial state
	/// directly rather than through the setter.
	/// </summary>
	private Tab _activeTab;
	public Tab ActiveTab
	{
		get => _activeTab;
		set
		{
			// Assigning the current tab again returns here, so no tab refresh and no ActiveTabSet
			// event happen.
			if (_activeTab == value)
				return;

			_activeTab = value;
			ProcessSelectedTab(_activeTab);
		}
	}
	/// <summary>
	/// Handlers receive the newly applied tab; it is raised from ProcessSelectedTab, which also
	/// runs once in _Ready.
	/// </summary>
	public event ActiveTabSetEventHandler ActiveTabSet;
	public delegate void ActiveTabSetEventHandler(Tab activeTab);

	// Tweens.
	private Tween _bestiaryTabTween, _exitTabTween, _inventoryTabTween, _questsTabTween, _settingsTabTween, _socialTabTween, _sortTabTween, _statsTabTween;
	
	// Helper arrow scene.
	private static readonly PackedScene _helperArrowScene = ResourceLoader.Load<PackedScene>("res://user_interface/helper_arrow/helper_arrow.tscn", null, ResourceLoader.CacheMode.Reuse);
	
	// Helper arrows
	private HelperArrow _statsTabHelperArrow;
	
	// ==============================
	// === INITIALIZATION METHODS ===
	// ==============================
	
	public override void _Ready()
	{
		// Nodes.
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
		// Positions are captured once, as laid out in the scene; a missing tab records
		// Vector2.Zero, which no code reads because its handlers return early.
		_inventoryTabInitialPosition = _inventoryTab?.GetPosition() ?? Vector2.Zero;
		_bestiaryTabInitialPosition = _bestiaryTab?.GetPosition() ?? Vector2.Zero;
		_questsTabInitialPosition = _questsTab?.GetPosition() ?? Vector2.Zero;
		_statsTabInitialPosition = _statsTab?.GetPosition() ?? Vector2.Zero;
		_socialTabInitialPosition = _socialTab?.GetPosition() ?? Vector2.Zero;
		_settingsTabInitialPosition = _settingsTab?.GetPosition() ?? Vector2.Zero;
		_sortInventoryTabInitialPosition = _sortInventoryTab?.GetPosition() ?? Vector2.Zero;
		// The hidden spot is derived rather than read, so moving the sort tab in the scene moves
		// its hidden spot with it.
		_sortInventoryTabHiddenPosition = _sortInventoryTabInitialPosition + _sortInventoryTabHiddenOffset;
		_exitTabInitialPosition = _exitTab?.GetPosition() ?? Vector2.Zero;

		// Calls the worker directly because setting ActiveTab to its default Inventory would be
		// skipped by the setter's equality check.
		ProcessSelectedTab(ActiveTab);
	}
	
	// Displays the stats tab pointer arrow.
	public void DisplayStatsTabPointerArrow()
	{
		// Allows at most one arrow at a time and none when the stats tab is absent.
		if (_statsTab == null || _statsTabHelperArrow != null)
			return;
		HelperArrow newStatsTabHelperArrow = _helperArrowScene.Instantiate<HelperArrow>();
		newStatsTabHelperArrow.Initialize(_statsTab, new Vector2(22, -100), true);
		// Clearing the field when the arrow leaves the tree lets a later call create a fresh one.
		newStatsTabHelperArrow.TreeExiting += () => _statsTabHelperArrow = null;
		AddChild(newStatsTabHelperArrow);
		_statsTabHelperArrow = newStatsTabHelperArrow;
	}

	// Processes the selected tab.
	private void ProcessSelectedTab(Tab tab)
	{
		(_inventoryTab)?.SetPressedNoSignal(tab == Tab.Inventory);
		(_inventoryTab)?.SetDisabled(tab == Tab.Inventory);
		(_bestiaryTab)?.SetPressedNoSignal(tab == Tab.Bestiary);
		(_bestiaryTab)?.SetDisabled(tab == Tab.Bestiary);
		(_questsTab)?.SetPressedNoSignal(tab == Tab.Quests);
		(_questsTab)?.SetDisabled(tab == Tab.Quests);
		(_statsTab)?.SetPressedNoSignal(tab == Tab.Stats);
		(_statsTab)?.SetDisabled(tab == Tab.Stats);
		(_socialTab)?.SetPressedNoSignal(tab == Tab.Social);
		(_socialTab)?.SetDisabled(tab == Tab.Social);
		(_settingsTab)?.SetPressedNoSignal(tab == Tab.Settings);
		(_settingsTab)?.SetDisabled(tab == Tab.Settings);
		// Without a sort tab the method stops here, so neither the slide below nor the
		// ActiveTabSet event happens.
		if (_sortInventoryTab == null)
			return;
		// The sort tab can only be clicked while the inventory page is showing.
		_sortInventoryTab.SetDisabled(tab != Tab.Inventory);

		// Chooses the shown or hidden spot; the tween is skipped when the tab already sits there,
		// as in _Ready when nothing has moved.
		Vector2 sortTabPosition = tab == Tab.Inventory ? _sortInventoryTabInitialPosition : _sortInventoryTabHiddenPosition;
		if (_sortInventoryTab.Position != sortTabPosition)
			CreateTween().TweenProperty(_sortInventoryTab, _positionNodePath, sortTabPosition, TabPositionTweenDuration).FromCurrent();
		
		// Emit new active tab.
		ActiveTabSet?.Invoke(tab);
	}

	// ================================
	// === TAB PRESSED EVENT METHODS ===
	// ================================
	
	private void OnInventoryTabPressed()
	{
		// Setting the property runs ProcessSelectedTab through the setter; the page flip sound
		// plays after that update.
		ActiveTab = Tab.Inventory;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Same pattern as the inventory handler, for the bestiary page.
	/// </summary>
	private void OnBestiaryTabPressed()
	{
		ActiveTab = Tab.Bestiary;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Same pattern, for the quests page.
	/// </summary>
	private void OnQuestsTabPressed()
	{
		ActiveTab = Tab.Quests;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Same pattern, for the stats page.
	/// </summary>
	private void OnStatsTabPressed()
	{
		ActiveTab = Tab.Stats;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Same pattern, for the social page.
	/// </summary>
	private void OnSocialTabPressed()
	{
		ActiveTab = Tab.Social;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Same pattern, for the settings page.
	/// </summary>
	private void OnSettingsTabPressed()
	{
		ActiveTab = Tab.Settings;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
	}

	/// <summary>
	/// Only raises the global sort request; it changes no tab state and plays no sound.
	/// </summary>
	private void OnSortInventoryTabPressed() => Events.InvokePlayerInventorySortRequested();

	private void OnExitTabPressed()
	{
		// Only hides the panel and leaves ActiveTab unchanged, so the panel shows the same page
		// when it is shown again.
		Hide();
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.BookClose);
	}

	// ====================================
	// === TAB MOUSE ENTERED EVENT METHODS ===
	// ====================================
	
	private void OnInventoryTabMouseEntered()
	{
		// Killing the previous tween stops an unfinished exit slide from fighting the new one, and
		// FromCurrent starts from wherever the tab currently is. For example, a tab resting at
		// (40, 0) rises toward (40, -10) over 0.1 seconds.
		if (_inventoryTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_inventoryTabTween?.Kill();
		_inventoryTabTween = CreateTween();
		_inventoryTabTween.TweenProperty(_inventoryTab, _positionNodePath, _inventoryTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	/// <summary>
	/// Returns the tab to its recorded rest position; no sound plays on exit.
	/// </summary>
	private void OnInventoryTabMouseExited()
	{
		if (_inventoryTab == null) return;
		_inventoryTabTween?.Kill();
		_inventoryTabTween = CreateTween();
		_inventoryTabTween.TweenProperty(_inventoryTab, _positionNodePath, _inventoryTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}
	
	/// <summary>
	/// Bestiary tab hover, same lift and tween replacement as the inventory tab.
	/// </summary>
	private void OnBestiaryTabMouseEntered()
	{
		if (_bestiaryTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_bestiaryTabTween?.Kill();
		_bestiaryTabTween = CreateTween();
		_bestiaryTabTween.TweenProperty(_bestiaryTab, _positionNodePath, _bestiaryTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	private void OnBestiaryTabMouseExited()
	{
		if (_bestiaryTab == null) return;
		_bestiaryTabTween?.Kill();
		_bestiaryTabTween = CreateTween();
		_bestiaryTabTween.TweenProperty(_bestiaryTab, _positionNodePath, _bestiaryTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}
	
	/// <summary>
	/// Quests tab hover, same pattern.
	/// </summary>
	private void OnQuestsTabMouseEntered()
	{
		if (_questsTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_questsTabTween?.Kill();
		_questsTabTween = CreateTween();
		_questsTabTween.TweenProperty(_questsTab, _positionNodePath, _questsTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}

	private void OnQuestsTabMouseExited()
	{
		if (_questsTab == null) return;
		_questsTabTween?.Kill();
		_questsTabTween = CreateTween();
		_questsTabTween.TweenProperty(_questsTab, _positionNodePath, _questsTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}

	/// <summary>
	/// Stats tab hover, same pattern.
	/// </summary>
	private void OnStatsTabMouseEntered()
	{
		if (_statsTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_statsTabTween?.Kill();
		_statsTabTween = CreateTween();
		_statsTabTween.TweenProperty(_statsTab, _positionNodePath, _statsTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	private void OnStatsTabMouseExited()
	{
		if (_statsTab == null) return;
		_statsTabTween?.Kill();
		_statsTabTween = CreateTween();
		_statsTabTween.TweenProperty(_statsTab, _positionNodePath, _statsTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}

	/// <summary>
	/// Social tab hover, same pattern.
	/// </summary>
	private void OnSocialTabMouseEntered()
	{
		if (_socialTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_socialTabTween?.Kill();
		_socialTabTween = CreateTween();
		_socialTabTween.TweenProperty(_socialTab, _positionNodePath, _socialTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	private void OnSocialTabMouseExited()
	{
		if (_socialTab == null) return;
		_socialTabTween?.Kill();
		_socialTabTween = CreateTween();
		_socialTabTween.TweenProperty(_socialTab, _positionNodePath, _socialTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}

	/// <summary>
	/// Settings tab hover, same pattern.
	/// </summary>
	private void OnSettingsTabMouseEntered()
	{
		if (_settingsTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_settingsTabTween?.Kill();
		_settingsTabTween = CreateTween();
		_settingsTabTween.TweenProperty(_settingsTab, _positionNodePath, _settingsTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	private void OnSettingsTabMouseExited()
	{
		if (_settingsTab == null) return;
		_settingsTabTween?.Kill();
		_settingsTabTween = CreateTween();
		_settingsTabTween.TweenProperty(_settingsTab, _positionNodePath, _settingsTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}

	private void OnSortInventoryTabMouseEntered()
	{
		// Hovers are ignored away from the inventory page, so the hidden sort tab is not pulled
		// back into view.
		if (_sortInventoryTab == null || ActiveTab != Tab.Inventory) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_sortTabTween?.Kill();
		_sortTabTween = CreateTween();
		// Slides sideways instead of up: a rest position of (100, 50) targets (95, 50).
		_sortTabTween.TweenProperty(_sortInventoryTab, _positionNodePath, _sortInventoryTabInitialPosition + _sortInventoryTabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}

	private void OnSortInventoryTabMouseExited()
	{
		// The same page check keeps an exit from dragging a hidden sort tab back to its shown
		// position.
		if (_sortInventoryTab == null || ActiveTab != Tab.Inventory) return;
		_sortTabTween?.Kill();
		_sortTabTween = CreateTween();
		_sortTabTween.TweenProperty(_sortInventoryTab, _positionNodePath, _sortInventoryTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}
	
	/// <summary>
	/// The exit tab lifts like the page tabs even though pressing it hides the panel.
	/// </summary>
	private void OnExitTabMouseEntered()
	{
		if (_exitTab == null) return;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
		_exitTabTween?.Kill();
		_exitTabTween = CreateTween();
		_exitTabTween.TweenProperty(_exitTab, _positionNodePath, _exitTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
	}
	
	private void OnExitTabMouseExited()
	{
		if (_exitTab == null) return;
		// Replaces any running exit tab tween before sliding back to the rest position.
		_exitTabTween?.Kill();			
		_exitTabTween = CreateTween();		
		_exitTabTween.TweenProperty(_exitTab, _positionNodePath, _exitTabInitialPosition, TabPositionTweenDuration).FromCurrent();
	}
}
