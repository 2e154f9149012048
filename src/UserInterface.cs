/*
 * Holds the game's on-screen interface as a Godot CanvasLayer and acts as the hub between game
 * logic and the individual panels. Game code calls its public Process and Display methods, which
 * forward data to exported child panels; each panel may be unassigned, so every use is guarded by
 * a null check or null-conditional call. It also subscribes to static Events in _Ready and removes
 * the same handlers in _ExitTree, and handles keyboard actions in _UnhandledInput to toggle
 * panels. HasVisibleExteriorPanel stops several toggles while a dialog, merchant, quest board or
 * storage panel is open, and IgnoreInputs switches off all key handling.
 */
using Godot;
using System.Collections.Generic;

public partial class UserInterface : CanvasLayer
{
	// Objects

	private static SoundEffectPlayer _soundEffectPlayer;
	/// <summary>
	/// Exported references assigned in the scene; any of them may be left empty, which is why each
	/// access below tolerates null.
	/// </summary>
	[Export] private AdminPanel _adminPanel;
	[Export] private Announcement _announcement;
	[Export] private BookPanel _bookPanel;
	[Export] private BossLifeBar _bossLifeBar;
	[Export] private VBoxContainer _bottomCenterContainer;
	[Export] private BuffDisplayBar _buffDisplayBar;
	[Export] private ChatBox _chatBox;
	[Export] private ClickHandler _clickHandler;
	[Export] private CosmeticsPanel _cosmeticsPanel;
	[Export] private CraftingPanel _craftingPanel;
	[Export] private DestroyItemPanel _destroyItemPanel;
	[Export] private DialogPanel _dialogPanel;
	[Export] private MarginContainer _displayMargin;
	[Export] private DragPreview _dragPreview;
	[Export] private DungeonProgressPanel _dungeonProgressPanel;
	[Export] private EquipmentEnhancementPanel _equipmentEnhancementPanel;
	[Export] private EquipmentPanel _equipmentPanel;
	[Export] private ExitGameConfirmation _exitGameConfirmation;
	[Export] private InvitePlayerPanel _invitePlayerPanel;
	[Export] private MapLabel _mapLabel;
	[Export] private MerchantPanel _merchantPanel;
	[Export] private MoveItemPanel _moveItemPanel;
	[Export] private NotifierMessages _notifierMessages;
	[Export] private PlayerProfile _playerProfile;
	[Export] private PlayerStatBars _playerStatBars;
	[Export] private PopupMessage _popupMessage;
	[Export] private QuestBoard _questBoard;
	[Export] private QuestTracker _questTracker;
	[Export] private RespawnPanel _respawnPanel;
	[Export] private Shortcuts _shortcuts;
	[Export] private SpellBar _spellBar;
	[Export] private StoragePanel _storagePanel;
	[Export] private WorldMap _worldMap;


	// State

	public bool IgnoreInputs;

 	/// <summary>
 	/// Records whether the bottom-center container's first child has already been moved, so
 	/// OnPlayerBarsInverted can ignore calls that would not change the state.
 	/// </summary>
 	private bool _playerBarsInverted;


	// Constants

	public static readonly Color WarningFontColor = new(0x8C2241FF);

	/// <summary>
	/// Names of MarginContainer theme constants, created once and reused by OnDisplayMarginChanged
	/// instead of being rebuilt on each margin change.
	/// </summary>
	private static readonly StringName _marginTopThemeConstant = new("margin_top");
	private static readonly StringName _marginLeftThemeConstant = new("margin_left");
	private static readonly StringName _marginBottomThemeConstant = new("margin_bottom");
	private static readonly StringName _marginRightThemeConstant = new("margin_right");


	// Properties

	private bool HasVisibleExteriorPanel =>
		_dialogPanel?.IsVisible() == true
		|| _merchantPanel?.IsVisible() == true
		|| _questBoard?.IsVisible() == true
		|| _storagePanel?.IsVisible() == true;


	public override void _Ready()
	{
		// Places this layer at its fixed index in the Global canvas layer order, so it draws
		// relative to the other layers.
		Layer = (int)Global.CanvasLayerIndex.UserInterface;

		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

		// Starts with every panel hidden; the panels then appear only through the toggles,
		// handlers and Display calls below.
		_adminPanel?.Hide();
		_bookPanel?.Hide();
		_bossLifeBar?.Hide();
		_cosmeticsPanel?.Hide();
		_craftingPanel?.Hide();
		_dialogPanel?.Hide();
		_dungeonProgressPanel?.Hide();
		_equipmentPanel?.Hide();
		_equipmentEnhancementPanel?.Hide();
		_exitGameConfirmation?.Hide();
		_invitePlayerPanel?.Hide();
		_merchantPanel?.Hide();
		_playerProfile?.Hide();
		_popupMessage?.Hide();
		_questBoard?.Hide();
		_respawnPanel?.Hide();
		_storagePanel?.Hide();
		_worldMap?.Hide();

		// Runs before the subscriptions so the saved settings are applied through the same
		// handlers that later react to live changes.
		ApplyDisplaySettings();

		// Each subscription here must have a matching removal in _ExitTree.
		Events.ChatInputFocused += OnChatInputFocused;
		Events.ChatInputUnfocused += OnChatInputUnfocused;
		Events.DestroyItemInitiated += OnDestroyItemInitiated;
		Events.DisplayMarginChanged += OnDisplayMarginChanged;
		Events.EntityDragInitiated += OnEntityDragInitiated;
		Events.FurnitureItemSelected += OnFurnitureItemSelected;
		Events.InvitePlayerInitiated += OnInvitePlayerInitiated;
		Events.MerchantButtonPressed += OnMerchantButtonPressed;
		Events.NpcInteractionInitiated += OnNpcInteractionInitiated;
		Events.PartyQuestTrackerEntrySelected += OnPartyQuestTrackerEntrySelected;
		Events.PlayerAddStorageItemInitiated += OnPlayerAddStorageItemInitiated;
		Events.PlayerBarsInverted += OnPlayerBarsInverted;
		Events.PlayerDied += OnPlayerDied;
		Events.PlayerEquipmentEnhancementInitiated += OnPlayerEquipmentEnhancementInitiated;
		Events.PlayerRemoveStorageItemInitiated += OnPlayerRemoveStorageItemInitiated;
		Events.QuestBoardButtonPressed += OnQuestBoardButtonPressed;
		Events.QuestTrackerEntrySelected += OnQuestTrackerEntrySelected;
		Events.VisualHelperTriggered += OnVisualHelperTriggered;
	}


	/// <summary>
	/// The events are static, so they would keep a reference to this node after it leaves the tree
	/// and call its handlers unless they are removed here.
	/// </summary>
	public override void _ExitTree()
	{
		Events.ChatInputFocused -= OnChatInputFocused;
		Events.ChatInputUnfocused -= OnChatInputUnfocused;
		Events.DestroyItemInitiated -= OnDestroyItemInitiated;
		Events.DisplayMarginChanged -= OnDisplayMarginChanged;
		Events.EntityDragInitiated -= OnEntityDragInitiated;
		Events.FurnitureItemSelected -= OnFurnitureItemSelected;
		Events.InvitePlayerInitiated -= OnInvitePlayerInitiated;
		Events.MerchantButtonPressed -= OnMerchantButtonPressed;
		Events.NpcInteractionInitiated -= OnNpcInteractionInitiated;
		Events.PartyQuestTrackerEntrySelected -= OnPartyQuestTrackerEntrySelected;
		Events.PlayerAddStorageItemInitiated -= OnPlayerAddStorageItemInitiated;
		Events.PlayerBarsInverted -= OnPlayerBarsInverted;
		Events.PlayerDied -= OnPlayerDied;
		Events.PlayerEquipmentEnhancementInitiated -= OnPlayerEquipmentEnhancementInitiated;
		Events.PlayerRemoveStorageItemInitiated -= OnPlayerRemoveStorageItemInitiated;
		Events.QuestBoardButtonPressed -= OnQuestBoardButtonPressed;
		Events.QuestTrackerEntrySelected -= OnQuestTrackerEntrySelected;
		Events.VisualHelperTriggered -= OnVisualHelperTriggered;
	}


	/// <summary>
	/// Receives only input that GUI controls did not consume; each matched branch marks the event
	/// handled so no other node reacts to it.
	/// </summary>
	public override void _UnhandledInput(InputEvent inputEvent)
	{
		// When set from outside, every shortcut below is ignored, including Exit and screenshots.
		if (IgnoreInputs) return;

		if (inputEvent.IsActionPressed(Actions.ToggleBookPanel))
		{
			ToggleBookPanel();
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.ToggleEquipmentPanel))
		{
			// Returns without marking the input handled, so another node can still receive the
			// action when the panel is not assigned.
			if (_equipmentPanel is null) return;

			// Unlike ToggleEquipmentPanel, this key path does not check HasVisibleExteriorPanel;
			// it always toggles and picks the sound from the state before the toggle.
			var isOpen = _equipmentPanel.IsVisible();
			_equipmentPanel?.SetVisible(!isOpen);
			_soundEffectPlayer?.PlayEffect(isOpen ? SoundEffectPlayer.EffectName.PanelClose : SoundEffectPlayer.EffectName.PanelOpen);
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.ToggleCosmeticsPanel))
		{
			if (_cosmeticsPanel is null) return;

			var isOpen = _cosmeticsPanel.IsVisible();
			_cosmeticsPanel?.SetVisible(!isOpen);
			_soundEffectPlayer?.PlayEffect(isOpen ? SoundEffectPlayer.EffectName.PanelClose : SoundEffectPlayer.EffectName.PanelOpen);
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.ToggleCraftingPanel))
		{
			ToggleCraftingPanel();
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.ToggleQuestTracker))
		{
			ToggleQuestTracker();
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.TogglePictureMode))
		{
			// Picture mode hides or shows this whole layer together with the mouse cursor.
			ToggleVisibility();
			GetViewport().SetInputAsHandled();
		}

		else if (inputEvent.IsActionPressed(Actions.Exit))
		{
			// If any listed panel is open, Exit closes them all and skips the exit confirmation;
			// only with none open does Exit toggle the confirmation.
			if (_bookPanel?.IsVisible() == true
				|| _cosmeticsPanel?.IsVisible() == true
				|| _craftingPanel?.IsVisible() == true
				|| _destroyItemPanel?.IsVisible() == true
				|| _dialogPanel?.IsVisible() == true
				|| _equipmentPanel?.IsVisible() == true
				|| _equipmentEnhancementPanel?.IsVisible() == true
				|| _invitePlayerPanel?.IsVisible() == true
				|| _merchantPanel?.IsVisible() == true
				|| _moveItemPanel?.IsVisible() == true
				|| _playerProfile?.IsVisible() == true
				|| _questBoard?.IsVisible() == true
				|| _storagePanel?.IsVisible() == true)
			{
				_bookPanel?.Hide();
				_cosmeticsPanel?.Hide();
				_craftingPanel?.Hide();
				_destroyItemPanel?.Hide();
				// These panels are closed through their own Close method rather than Hide.
				_dialogPanel?.Close();
				_equipmentPanel?.Hide();
				_equipmentEnhancementPanel?.Hide();
				_invitePlayerPanel?.Close();
				_merchantPanel?.Close();
				_moveItemPanel?.Hide();
				_playerProfile?.Close();
				_questBoard?.Close();
				_storagePanel?.Close();
				// The world map is hidden here too, although it is not part of the visibility
				// check above.
				_worldMap?.Hide();

				GetViewport().SetInputAsHandled();
			}
			else
			{
				// Pressing Exit again while the confirmation is shown hides it.
				_exitGameConfirmation?.SetVisible(!_exitGameConfirmation.IsVisible());
				GetViewport().SetInputAsHandled();
			}
		}

		else
		{
			// These two checks are independent ifs, not else-ifs, so both run against the same
			// event.
			if (inputEvent.IsActionPressed(Actions.Screenshot))
			{
				var image = GetViewport().GetTexture().GetImage();
				var time = Time.GetDatetimeStringFromSystem();
				var fileName = "user://" + "allmage-" + time + ".png";
				image.SavePng(fileName);
				GetViewport().SetInputAsHandled();
			}

			// This toggle does not mark the input as handled.
			if (inputEvent.IsActionPressed(Actions.ToggleAdminPanel))
			{
				_adminPanel?.SetVisible(!_adminPanel.IsVisible());
			}
		}
	}


	public override void _Notification(int what)
	{
		// When the window manager asks to close the window, the exit confirmation is shown.
		if (what == NotificationWMCloseRequest)
		{
			_exitGameConfirmation?.Show();
		}
	}


	public void ProcessActionFailed(PlayerActionFailureReason reason)
	{
		_notifierMessages?.DisplayActionFailed(reason);
	}


	/// <summary>
	/// A map change clears the boss bar and gives the dungeon panel the new identifier; dungeon
	/// shortcuts show only when the identifier is not DungeonIdentifier.None.
	/// </summary>
	public void ProcessMapChange(MapIdentifier mapIdentifier, DungeonIdentifier dungeonIdentifier, string ownerName)
	{
		_mapLabel?.SetMapLabel(mapIdentifier, ownerName);
		_bossLifeBar?.Clear();
		_dungeonProgressPanel?.SetDungeonIdentifier(dungeonIdentifier);
		_shortcuts?.DisplayDungeonContext(dungeonIdentifier != DungeonIdentifier.None);
	}


	public void ProcessSpellUnlocked(SpellIdentifier spellIdentifier)
	{
		_spellBar?.AttemptBindNewSpell(spellIdentifier);
	}


	public void DisplayPlayerProfile(ProfileDisplayData profileDisplayData)
	{
		_playerProfile?.Display(profileDisplayData);
	}


	public void DisplayPotionEffect(ItemIdentifier itemIdentifier)
	{
		_buffDisplayBar?.DisplayPotionEffect(itemIdentifier);
	}


	public void DisplayProjectedLifeReplenishment(int amount)
	{
		_playerStatBars?.DisplayProjectedLifeReplenishment(amount);
	}


	public void DisplayProjectedManaReplenishment(int amount)
	{
		_playerStatBars?.DisplayProjectedManaReplenishment(amount);
	}


	/// <summary>
	/// The failure is reported twice: as a notifier message and to the quest board, which handles
	/// it on its own.
	/// </summary>
	public void ProcessPartyQuestCompletionFailed()
	{
		_notifierMessages?.DisplayPartyQuestCompletionFailed();
		_questBoard?.ProcessPartyQuestCompletionFailed();
	}


	public void ProcessPartyQuestDisplayFailed()
	{
		_notifierMessages?.DisplayPartyQuestDisplayFailed();
		_questBoard?.ProcessPartyQuestDisplayFailed();
	}


	public void DisplayPartyQuestOptions(NpcIdentifier npcIdentifier, Dictionary<uint, PartyQuest> partyQuests)
	{
		_questBoard?.SetPartyQuestOptions(npcIdentifier, partyQuests);
	}


	public void ProcessDungeonHardcoreModeChanged(bool hardcoreEnabled, bool hardcoreUnlocked, DungeonStatAdjustment dungeonStatAdjustment)
	{
		_dungeonProgressPanel?.SetHardcoreMode(hardcoreEnabled, hardcoreUnlocked, dungeonStatAdjustment);
	}


	public void ProcessDungeonRegistrationChanged(int readyPlayerCount, int totalPlayerCount, bool hardcoreEnabled, bool hardcoreUnlocked)
	{
		_dungeonProgressPanel?.DisplayDungeonRegistration(readyPlayerCount, totalPlayerCount, hardcoreEnabled, hardcoreUnlocked);
	}


	public void ProcessDungeonActivated(DungeonStatAdjustment dungeonStatAdjustment)
	{
		_dungeonProgressPanel?.DisplayDungeonStatAdjustments(dungeonStatAdjustment);
	}


	public void ProcessDungeonStageEntry(int stageIndex, DungeonStage dungeonStage)
	{
		_dungeonProgressPanel?.DisplayDungeonStageEntry(stageIndex, dungeonStage);
	}


	public void ProcessDungeonStageData(DungeonStage dungeonStage)
	{
		_dungeonProgressPanel?.DisplayDungeonStageData(dungeonStage);
	}


	public void ProcessMerchantItemPurchased(ItemIdentifier itemIdentifier, int quantity)
	{
		_notifierMessages?.DisplayMerchantItemPurchased(itemIdentifier, quantity);
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ItemPurchase);
	}


	public void ProcessMerchantItemPurchaseFailed(PurchaseFailureReason failureReason)
	{
		_notifierMessages?.DisplayMerchantItemPurchaseFailed(failureReason);
	}


	/// <summary>
	/// Wraps the raw invite data in a PartyInvitation so the popup can show it.
	/// </summary>
	public void ProcessPartyInvite(string partyId, string inviterCharacterName)
	{
		var invitation = new PartyInvitation { InviterName = inviterCharacterName, PartyId = partyId };
		_popupMessage?.DisplayPartyInvite(invitation);
	}


	public void ProcessChatMessage(ChatChannel channel, long authorPlayerId, string authorName, string message)
	{
		_chatBox?.PushMessage(channel, authorPlayerId, authorName, message);
	}


	/// <summary>
	/// Raised after the result sound has played, whether crafting succeeded or not; listeners get
	/// no success flag.
	/// </summary>
	public event CraftingCompletedEventHandler CraftingCompleted;
	public delegate void CraftingCompletedEventHandler();

	public void ProcessCraftingCompleted(bool success)
	{
		// A failed craft uses the general Failure sound rather than a crafting-specific one.
		_soundEffectPlayer?.PlayEffect(success ? SoundEffectPlayer.EffectName.CraftingSuccess : SoundEffectPlayer.EffectName.Failure);
		CraftingCompleted?.Invoke();
	}


	public void DisplayPlayerHouseInvite(string inviterPlayerName)
	{
		var invitation = new HouseInvitation { InviterName = inviterPlayerName };
		_popupMessage?.DisplayHouseInvite(invitation);
	}


	public void DisplayPlayerHouseInviteResponse(string characterName, HouseInviteResponse response)
	{
		_notifierMessages?.DisplayPlayerHouseInviteResponse(characterName, response);
	}


	/// <summary>
	/// Passes a null category, giving a capacity warning with no category, unlike
	/// DisplayInventoryCapacityExceeded.
	/// </summary>
	public void DisplayInventoryCapacityCheckFailed()
	{
		_notifierMessages?.DisplayInventoryCapacityWarning(null);
	}


	public void DisplayInventoryCapacityExceeded(InventoryCategory category)
	{
		_notifierMessages?.DisplayInventoryCapacityWarning(category);
	}


	/// <summary>
	/// Does nothing while an exterior panel is open. If the book is open on the same tab, it
	/// closes; for example, with Quests active, asking for Quests closes the book, while asking for
	/// Stats switches tabs with a page-flip sound. If the book is closed, the crafting panel is
	/// hidden and the book opens on the requested tab.
	/// </summary>
	public void ToggleBookTab(BookPanel.Tab tab)
	{
		if (_bookPanel is null || HasVisibleExteriorPanel) return;

		if (_bookPanel.IsVisible())
		{
			if (tab == _bookPanel.ActiveTab)
			{
				_bookPanel.Hide();
				_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.BookClose);
			}
			else
			{
				// Only the tab changes here, so the book stays open.
				_bookPanel.ActiveTab = tab;
				_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PageFlip);
			}
		}
		else
		{
			// Hide the crafting panel if it is open
			_craftingPanel?.Hide();

			_bookPanel.ActiveTab = tab;
			_bookPanel.Show();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.BookOpen);
		}
	}


	/// <summary>
	/// Blocked while an exterior panel is visible; the sound matches the direction of the toggle.
	/// </summary>
	public void ToggleEquipmentPanel()
	{
		if (_equipmentPanel is null || HasVisibleExteriorPanel) return;

		if (_equipmentPanel.IsVisible())
		{
			_equipmentPanel.Hide();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);
		}
		else
		{
			_equipmentPanel.Show();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelOpen);
		}
	}


	public void ToggleCosmeticsPanel()
	{
		if (_cosmeticsPanel is null || HasVisibleExteriorPanel) return;

		if (_cosmeticsPanel.IsVisible())
		{
			_cosmeticsPanel.Hide();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);
		}
		else
		{
			_cosmeticsPanel.Show();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelOpen);
		}
	}


	/// <summary>
	/// Opens through the panel's Open method but closes with Hide. The sound is chosen from the
	/// state before the toggle, and the book panel is hidden in both directions, so book and
	/// crafting are never left open together by this call.
	/// </summary>
	public void ToggleCraftingPanel()
	{
		if (_craftingPanel is null || HasVisibleExteriorPanel) return;

		var isOpen = _craftingPanel.IsVisible();

		if (isOpen) _craftingPanel.Hide();
		else _craftingPanel.Open();

		_soundEffectPlayer?.PlayEffect(isOpen ? SoundEffectPlayer.EffectName.BookClose : SoundEffectPlayer.EffectName.CraftingOpen);

		// Hide the book panel if it is open
		_bookPanel?.Hide();
	}


	/// <summary>
	/// Removes keyboard focus from the chat box.
	/// </summary>
	public void ReleaseChatFocus()
	{
		_chatBox?.SetFocus(false);
	}


	public void ProcessQuestInitiated(QuestIdentifier questIdentifier)
	{
		_announcement?.DisplayQuestInitiated(questIdentifier);
	}


	public void ProcessQuestCompleted(QuestIdentifier questIdentifier, List<int> rewardSelections)
	{
		var message = new QuestRewardsMessage { QuestIdentifier = questIdentifier, RewardSelections = rewardSelections };
		_popupMessage?.DisplayQuestRewards(message);
	}


	public void ProcessPartyInviteResponse(string characterName, PartyInviteResponse response)
	{
		_notifierMessages?.DisplayPartyInviteResponse(characterName, response);
	}


	public void DisplaySessionTimeoutWarning(long remainingMs)
	{
		_chatBox?.DisplaySessionTimeoutWarning(remainingMs);
	}


	public void DisplayQuestRewardsSelection(QuestIdentifier questIdentifier, NpcIdentifier npcIdentifier, List<QuestRewardItemChoice> rewardItemChoices)
	{
		_popupMessage?.DisplayQuestRewardsSelection(new QuestRewardsSelectionMessage { QuestIdentifier = questIdentifier,
			NpcIdentifier = npcIdentifier, RewardItemChoices = rewardItemChoices });
	}


	private void OnDestroyItemInitiated(int itemSlotIndex, Item item)
	{
		_destroyItemPanel?.Configure(itemSlotIndex, item);
	}


	private void OnEntityDragInitiated(DragSource dragSource, Texture2D texture, Color? color)
	{
		_dragPreview?.Configure(texture, dragSource, color);
	}


	/// <summary>
	/// Choosing a furniture item closes the book panel.
	/// </summary>
	private void OnFurnitureItemSelected(CosmeticItem furnitureItem)
	{
		_bookPanel?.Hide();
	}


	/// <summary>
	/// Same gating as the other panel toggles, but this panel closes through Close.
	/// </summary>
	private void OnInvitePlayerInitiated()
	{
		if (_invitePlayerPanel is null || HasVisibleExteriorPanel) return;

		if (_invitePlayerPanel.IsVisible())
		{
			_invitePlayerPanel.Close();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);
		}
		else
		{
			_invitePlayerPanel.Show();
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelOpen);
		}
	}


	private void OnMerchantButtonPressed(NpcIdentifier merchantNpcIdentifier)
	{
		_merchantPanel?.InitializeInventory(merchantNpcIdentifier);
	}


	/// <summary>
	/// Storage chests clear the crafting and book panels out of the way before storage is
	/// displayed; every other NPC type goes to the dialog panel along with its quest lists.
	/// </summary>
	private void OnNpcInteractionInitiated(NpcTemplate npcTemplate, List<QuestIdentifier> availableQuests, HashSet<QuestIdentifier> completableQuests)
	{
		switch (npcTemplate.NpcType)
		{
			case NpcType.StorageChest:
				_craftingPanel?.Hide();
				_bookPanel?.Hide();
				_storagePanel?.DisplayStorage(npcTemplate.NpcIdentifier);
				break;

			default:
				_dialogPanel?.ProcessNpcInteraction(npcTemplate, availableQuests, completableQuests);
				break;
		}
	}


	/// <summary>
	/// Opens the book only if it is hidden, then selects the Social tab. ToggleBookPanel refuses to
	/// open while storage is visible, but the tab is still set on the hidden book.
	/// </summary>
	private void OnPartyQuestTrackerEntrySelected()
	{
		if (_bookPanel is null) return;
		if (!_bookPanel.IsVisible()) ToggleBookPanel();
		_bookPanel.ActiveTab = BookPanel.Tab.Social;
	}


	/// <summary>
	/// The false flag tells the move panel the item goes into storage;
	/// OnPlayerRemoveStorageItemInitiated passes true for the other direction.
	/// </summary>
	private void OnPlayerAddStorageItemInitiated(int storageSlotIndex, Item item, int itemSlotIndex, int? existingSlotQuantity)
	{
		_moveItemPanel?.Configure(false, storageSlotIndex, item, itemSlotIndex, existingSlotQuantity);
	}


	private void OnPlayerDied()
	{
		_respawnPanel?.FadeIn();
	}


	/// <summary>
	/// Shows the equipment panel next to the enhancement panel.
	/// </summary>
	private void OnPlayerEquipmentEnhancementInitiated(ItemIdentifier enhancementItemIdentifier, int? inventorySlotIndex)
	{
		_equipmentEnhancementPanel?.Configure(enhancementItemIdentifier, inventorySlotIndex);
		_equipmentEnhancementPanel?.Show();
		_equipmentPanel?.Show();
	}


	private void OnPlayerRemoveStorageItemInitiated(int storageSlotIndex, Item item, int? itemSlotIndex, int? existingSlotQuantity)
	{
		_moveItemPanel?.Configure(true, storageSlotIndex, item, itemSlotIndex, existingSlotQuantity);
	}


	private void OnQuestBoardButtonPressed(NpcIdentifier npcIdentifier)
	{
		_questBoard?.Display(npcIdentifier);
	}


	private void OnQuestTrackerEntrySelected(QuestIdentifier questIdentifier)
	{
		if (_bookPanel is null) return;
		if (!_bookPanel.IsVisible()) ToggleBookPanel();
		_bookPanel.ActiveTab = BookPanel.Tab.Quests;
	}


	/// <summary>
	/// Both helpers exit the method when no book panel is assigned. With the book closed, an arrow
	/// points at the inventory shortcut. For the spells helper, the stats tab pointer also shows
	/// whenever another tab is active, even while the book is closed.
	/// </summary>
	private void OnVisualHelperTriggered(VisualHelper visualHelper)
	{
		switch (visualHelper)
		{
			case VisualHelper.SpellsPageHelper:
				if (_bookPanel is null) return;
				if (!_bookPanel.IsVisible())
					_shortcuts?.DisplayInventoryHelperArrow();

				if (_bookPanel.ActiveTab != BookPanel.Tab.Stats)
					_bookPanel.DisplayStatsTabPointerArrow();
				break;

			case VisualHelper.InventoryPageHelper:
				if (_bookPanel is null) return;
				if (!_bookPanel.IsVisible())
					_shortcuts?.DisplayInventoryHelperArrow();
				break;
		}
	}


	/// <summary>
	/// The cursor is hidden together with the interface and shown again when the interface returns.
	/// </summary>
	private void ToggleVisibility()
	{
		if (IsVisible())
		{
			Input.MouseMode = Input.MouseModeEnum.Hidden;
			Hide();
		}
		else
		{
			Input.MouseMode = Input.MouseModeEnum.Visible;
			Show();
		}
	}


	/// <summary>
	/// Blocked only by a visible storage panel, not by the other exterior panels. The sound is
	/// chosen after the toggle from the new visibility, and the crafting panel is hidden either
	/// way.
	/// </summary>
	private void ToggleBookPanel()
	{
		if (_bookPanel is null || _storagePanel?.IsVisible() == true) return;

		_bookPanel?.SetVisible(!_bookPanel.IsVisible());
		_soundEffectPlayer?.PlayEffect(_bookPanel.IsVisible() ? SoundEffectPlayer.EffectName.BookOpen : SoundEffectPlayer.EffectName.BookClose);

		// Hide the crafting panel if it is open
		_craftingPanel?.Hide();
	}


	/// <summary>
	/// Shows or hides the tracker, plays the matching sound and then saves its settings.
	/// </summary>
	private void ToggleQuestTracker()
	{
		if (_questTracker is null) return;
		var isOpen = _questTracker.IsVisible();
		_questTracker.SetVisible(!isOpen);
		_soundEffectPlayer?.PlayEffect(isOpen ? SoundEffectPlayer.EffectName.PanelClose : SoundEffectPlayer.EffectName.PanelOpen);
		_questTracker.SaveSettings(false, false);
	}


	/// <summary>
	/// Falls back to a small chat box, censored chat, a margin of 8 and bars that are not inverted
	/// when no setting is stored.
	/// </summary>
	private void ApplyDisplaySettings()
	{
		_chatBox?.Initialize(Settings.GetGraphicsSetting<Settings.ChatBoxSize>("chat_box_size", (int)Settings.ChatBoxSize.Small));
		_chatBox?.SetCensored(Settings.GetGraphicsSetting<bool>("censor_chat", true));
		OnDisplayMarginChanged(Settings.GetGraphicsSetting<int>("interface_margin", 8));
		OnPlayerBarsInverted(Settings.GetGraphicsSetting<bool>("player_bars_inverted", false));
	}


	/// <summary>
	/// The click handler is shown only while the chat input has focus.
	/// </summary>
	private void OnChatInputFocused()
	{
		_clickHandler?.Show();
	}


	private void OnChatInputUnfocused()
	{
		_clickHandler?.Hide();
	}


	/// <summary>
	/// The bottom gets 12 extra pixels; for example, a margin of 8 gives top, left and right 8 and
	/// bottom 20.
	/// </summary>
	private void OnDisplayMarginChanged(int margin)
	{
		_displayMargin?.AddThemeConstantOverride(_marginTopThemeConstant, margin);
		_displayMargin?.AddThemeConstantOverride(_marginLeftThemeConstant, margin);
		_displayMargin?.AddThemeConstantOverride(_marginBottomThemeConstant, margin + 12);
		_displayMargin?.AddThemeConstantOverride(_marginRightThemeConstant, margin);
	}


	/// <summary>
	/// Each change of the flag moves the container's first child to the last position. With two
	/// children A and B, inverting gives B, A, and turning it back gives A, B. Repeated calls with
	/// the same value change nothing.
	/// </summary>
	private void OnPlayerBarsInverted(bool inverted)
	{
		if (_playerBarsInverted == inverted || _bottomCenterContainer is null) return;
		_bottomCenterContainer?.MoveChild(_bottomCenterContainer?.GetChild(0), -1);
		_playerBarsInverted = inverted;
	}
}
