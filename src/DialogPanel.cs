/*
 * Runs the NPC dialog panel. ProcessNpcInteraction rebuilds the quest and prompt button lists for
 * one NPC and shows the panel. Events carrying a child index then send the player into either a
 * prompt conversation or a quest conversation, and each pages through dialog via the selected
 * child's GetInitialDialog and GetNextDialog. The back handlers restore the list view, and
 * CompleteDialogFlow or Close end it. The selected NPC template is shared state: the list buttons,
 * the message formatting and Close all read it.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class DialogPanel : TextureRect
{
	private const string AcceptQuestButtonText = "Accept";
	private const string CompleteQuestButtonText = "Complete";
	private const string PlayerTextColor = "#170029";

	/// <summary>
	/// Loaded once for the type with cache reuse; every quest and prompt button the panel creates
	/// is instantiated from these two scenes.
	/// </summary>
	private static readonly PackedScene _npcPromptDisplayScene = ResourceLoader
		.Load<PackedScene>("res://user_interface/dialog_panel/npc_prompt_display/npc_prompt_display.tscn", null, ResourceLoader.CacheMode.Reuse);
	private static readonly PackedScene _questSelectionScene = ResourceLoader
		.Load<PackedScene>("res://user_interface/dialog_panel/quest_selection/quest_selection.tscn", null, ResourceLoader.CacheMode.Reuse);
	/// <summary>
	/// Static, so only the first panel whose _Ready runs looks it up; later instances keep that
	/// node because of the ??= assignment.
	/// </summary>
	private static SoundEffectPlayer _soundEffectPlayer;
	[Export] private ScrollContainer _contentScrollContainer;
	[Export] private RichTextLabel _activePrompt;
	[Export] private AudibleDialogButton _activePromptNextButton;
	[Export] private VBoxContainer _activePromptSection;
	[Export] private VBoxContainer _availableQuestsContainer;
	[Export] private VBoxContainer _completableQuestsContainer;
	[Export] private AudibleButton _merchantButton;
	[Export] private AudibleButton _questBoardButton;
	[Export] private TextureRect _npcPortrait;
	[Export] private TextureRect _npcPortraitFrame;
	[Export] private RichTextLabel _openingDialogLabel;
	private Player _player;
	[Export] private VBoxContainer _promptsContainer;
	private NpcTemplate _selectedNpcTemplate;
	private NpcPromptDisplay _selectedPrompt;
	private QuestSelection _selectedQuest;
	[Export] private QuillButton _selectedQuestAcceptButton;
	[Export] private AudibleDialogButton _selectedQuestBackButton;
	[Export] private RichTextLabel _selectedQuestContent;
	[Export] private HBoxContainer _selectedQuestNextButtonContainer;
	[Export] private VBoxContainer _selectedQuestSection;
	/// <summary>
	/// Set in ProcessNpcInteraction and cleared in Close; the merchant button is shown only while
	/// it holds at least one category.
	/// </summary>
	private Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>> _merchantInventory;

	public override void _Ready()
	{
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
		_player = GetNode<Player>(NodePaths.Player);
		// Paired with the unsubscriptions in _ExitTree so the handlers stop being invoked on this
		// node after it leaves the tree.
		Events.NpcPromptSelected += OnNpcPromptSelected;
		Events.QuestSelected += OnQuestSelected;
	}

	public override void _ExitTree()
	{
		Events.NpcPromptSelected -= OnNpcPromptSelected;
		Events.QuestSelected -= OnQuestSelected;
	}

	private void OnActivePromptNextButtonPressed()
	{
		// A null result, either because no prompt is selected or because the dialog has run out,
		// closes the whole panel rather than returning to the lists.
		var nextDialog = _selectedPrompt?.GetNextDialog();
		if (!nextDialog.HasValue)
		{
			Close();
		}
		else
		{
			_activePrompt?.SetText(FormatDialogMessage(nextDialog.Value.IsPlayerMessage, nextDialog.Value.Message));
			_activePrompt?.ScrollToLine(0);
			UpdateActivePromptButtonDisplay();
		}
	}

	private void OnActivePromptBackButtonPressed()
	{
		_selectedPrompt = null;
		_openingDialogLabel?.Show();
		// The lifted comparison is false when a count is null, so a null inventory hides the
		// merchant button; each list reappears only if it still has buttons.
		_availableQuestsContainer?.SetVisible(_availableQuestsContainer?.GetChildCount() > 0);
		_completableQuestsContainer?.SetVisible(_completableQuestsContainer?.GetChildCount() > 0);
		_promptsContainer?.SetVisible(_promptsContainer?.GetChildCount() > 0);
		_merchantButton?.SetVisible(_merchantInventory?.Count > 0);
		_activePromptSection?.Hide();
		_selectedQuestSection?.Hide();
	}

	private void UpdateActivePromptButtonDisplay()
	{
		// Shows "Next" while more dialog remains and "Finish" otherwise; pressing Finish reaches
		// the Close branch of OnActivePromptNextButtonPressed.
		_activePromptNextButton?.SetText((_selectedPrompt?.HasNextDialog() ?? false) ? "Next" : "Finish");
	}

	public void ProcessNpcInteraction(NpcTemplate npcTemplate, List<QuestIdentifier> availableQuests,
		HashSet<QuestIdentifier> completableQuests)
	{
		// An interaction that arrives while the panel is open is ignored, so it cannot replace a
		// conversation in progress.
		if (IsVisible()) return;

		_selectedNpcTemplate = npcTemplate;
		var npcDialog = NpcDialog.GetDialog(npcTemplate.NpcIdentifier);
		_contentScrollContainer?.SetVScroll(0);
		// Static prompts come first, then dynamic ones; this combined order decides each prompt
		// button's index.
		var npcPrompts = npcDialog?.Prompts ?? [];
		var dynamicPrompts = npcDialog?.GetDynamicPrompts(_player) ?? [];
		var combinedPrompts = npcPrompts.Concat(dynamicPrompts).ToList();
		_activePromptSection?.Hide();
		_selectedQuestSection?.Hide();
		_questBoardButton?.SetVisible(npcTemplate.NpcType == NpcType.QuestBoard);
		if (npcDialog?.GetDynamicOpeningDialog(_player) is { } dynamicOpeningDialog)
		{
			_openingDialogLabel?.SetText(FormatDialogMessage(false, dynamicOpeningDialog));
			_openingDialogLabel?.Show();
		}
		else _openingDialogLabel?.Hide();

		// Clears the previous NPC's buttons back to front; QueueFree defers the actual deletion to
		// later in the frame.
		if (_availableQuestsContainer != null)
			for (var i = _availableQuestsContainer.GetChildCount() - 1; i >= 0; i--)
				_availableQuestsContainer.GetChild<QuestSelection>(i).QueueFree();
		if (_completableQuestsContainer != null)
			for (var i = _completableQuestsContainer.GetChildCount() - 1; i >= 0; i--)
				_completableQuestsContainer.GetChild<QuestSelection>(i).QueueFree();
		if (_promptsContainer != null)
			for (var i = _promptsContainer.GetChildCount() - 1; i >= 0; i--)
				_promptsContainer.GetChild<Control>(i).QueueFree();

		// A quest whose template lookup fails is skipped without using an index, so indices stay
		// contiguous: for quests A, unknown B and C the buttons get 0 and 1.
		if (availableQuests.Count > 0)
		{
			var buttonIndex = 0;
			foreach (var questIdentifier in availableQuests)
			{
				if (QuestData.GetQuestTemplate(questIdentifier) is not { } questTemplate) continue;

				var questSelection = _questSelectionScene.Instantiate<QuestSelection>();
				questSelection.Configure(questTemplate, QuestState.Available, buttonIndex++);
				_availableQuestsContainer?.AddChild(questSelection);
			}

			_availableQuestsContainer?.Show();
		}
		else _availableQuestsContainer?.Hide();

		if (completableQuests.Count > 0)
		{
			var buttonIndex = 0;
			foreach (var questIdentifier in completableQuests)
			{
				if (QuestData.GetQuestTemplate(questIdentifier) is not { } questTemplate) continue;

				var questSelection = _questSelectionScene.Instantiate<QuestSelection>();
				// Completable quests are configured as Active; OnQuestSelected uses that state to
				// choose this container, and CompleteDialogFlow uses it to raise completion.
				questSelection.Configure(questTemplate, QuestState.Active, buttonIndex++);
				_completableQuestsContainer?.AddChild(questSelection);
			}

			_completableQuestsContainer?.Show();
		}
		else _completableQuestsContainer?.Hide();

		if (combinedPrompts.Count > 0)
		{
			var buttonIndex = 0;
			foreach (var npcPrompt in combinedPrompts)
			{
				var npcPromptDisplay = _npcPromptDisplayScene.Instantiate<NpcPromptDisplay>();
				npcPromptDisplay.Configure(npcPrompt, buttonIndex++);
				_promptsContainer?.AddChild(npcPromptDisplay);
			}

			_promptsContainer?.Show();
		}
		else _promptsContainer?.Hide();

		// Only an NPC that yields a non-empty inventory gets a visible merchant button.
		_merchantInventory = _selectedNpcTemplate is { NpcIdentifier: var npcIdentifier }
			? MerchantHandler.GetMerchantInventory(npcIdentifier)
			: null;
		_merchantButton?.SetVisible(_merchantInventory?.Count > 0);

		// With no portrait the whole frame is hidden and the old texture is left on _npcPortrait.
		if (NpcDisplayHandler.GetNpcPortrait(npcTemplate.NpcIdentifier) is not { } npcPortrait)
		{
			_npcPortraitFrame?.Hide();
		}
		else
		{
			_npcPortrait?.SetTexture(npcPortrait);
			_npcPortraitFrame?.Show();
		}

		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DialogOpen);

		Show();
	}

	private void OnNpcPromptSelected(int promptIndex)
	{
		// The event's index is used directly as the child position; the handler returns only when
		// the container is null.
		if (_promptsContainer?.GetChild<NpcPromptDisplay>(promptIndex) is not { } selectedPrompt) return;

		DisplaySelectedPrompt(selectedPrompt);
	}

	private void OnQuestSelected(int questIndex, QuestState questState)
	{
		// Available reads the available container; every other state reads the completable one.
		if ((questState == QuestState.Available
			    ? _availableQuestsContainer?.GetChild<QuestSelection>(questIndex)
			    : _completableQuestsContainer?.GetChild<QuestSelection>(questIndex)) is not { } questSelection)
			return;

		DisplaySelectedQuest(questSelection);
	}

	private void DisplaySelectedQuest(QuestSelection questSelection)
	{
		_selectedQuest = questSelection;

		_openingDialogLabel?.Hide();
		_availableQuestsContainer?.Hide();
		_completableQuestsContainer?.Hide();
		_promptsContainer?.Hide();
		_merchantButton?.Hide();

		// A quest with no initial dialog goes straight to CompleteDialogFlow, so it is accepted or
		// completed without any text being shown.
		if (_selectedQuest.GetInitialDialog() is not { } nextDialog)
		{
			CompleteDialogFlow();
			return;
		}

		_selectedQuestContent?.SetText(FormatDialogMessage(nextDialog.IsPlayerMessage, nextDialog.Message));
		_selectedQuestContent?.ScrollToLine(0);
		UpdateSelectedQuestButtonDisplay();
		_selectedQuestSection?.Show();
	}

	private void DisplaySelectedPrompt(NpcPromptDisplay selectedPrompt)
	{
		_selectedPrompt = selectedPrompt;

		_openingDialogLabel?.Hide();
		_availableQuestsContainer?.Hide();
		_completableQuestsContainer?.Hide();
		_promptsContainer?.Hide();
		_merchantButton?.Hide();

		if (_selectedPrompt.GetInitialDialog() is not { } nextDialog) return;

		_activePrompt?.SetText(FormatDialogMessage(nextDialog.IsPlayerMessage, nextDialog.Message));
		_activePrompt?.ScrollToLine(0);
		UpdateActivePromptButtonDisplay();
		_activePromptSection?.Show();
	}

	private void OnMerchantButtonPressed()
	{
		// Both buttons hide the panel instead of calling Close, so the interaction-ended event is
		// not raised and the selected NPC is kept.
		if (_selectedNpcTemplate is not { NpcIdentifier: var npcIdentifier }) return;

		Events.InvokeMerchantButtonPressed(npcIdentifier);
		Hide();
	}

	private void OnQuestBoardButtonPressed()
	{
		if (_selectedNpcTemplate is not { NpcIdentifier: var npcIdentifier }) return;

		Events.InvokeQuestBoardButtonPressed(npcIdentifier);
		Hide();
	}

	private void OnSelectedQuestNextButtonPressed()
	{
		// When there is no further page the current text stays; UpdateSelectedQuestButtonDisplay
		// has already swapped Next for the accept button.
		if (_selectedQuest?.GetNextDialog() is not { } nextDialog) return;

		_selectedQuestContent?.SetText(FormatDialogMessage(nextDialog.IsPlayerMessage, nextDialog.Message));
		_selectedQuestContent?.ScrollToLine(0);
		UpdateSelectedQuestButtonDisplay();
	}

	private void OnSelectedQuestAcceptButtonPressed()
	{
		CompleteDialogFlow();
	}

	/// <summary>
	/// Restores the same list view as OnActivePromptBackButtonPressed and then drops the selected
	/// quest.
	/// </summary>
	private void OnSelectedQuestBackButtonPressed()
	{
		_selectedQuest = null;
		_openingDialogLabel?.Show();
		_availableQuestsContainer?.SetVisible(_availableQuestsContainer?.GetChildCount() > 0);
		_completableQuestsContainer?.SetVisible(_completableQuestsContainer?.GetChildCount() > 0);
		_promptsContainer?.SetVisible(_promptsContainer?.GetChildCount() > 0);
		_merchantButton?.SetVisible(_merchantInventory?.Count > 0);
		_activePromptSection?.Hide();
		_selectedQuestSection?.Hide();
	}

	private string FormatDialogMessage(bool isPlayerMessage, string message)
	{
		// Quest board text gets no speaker prefix or colour; only the <name> placeholder is
		// replaced.
		if (_selectedNpcTemplate?.NpcType == NpcType.QuestBoard)
			return message.Replace("<name>", Global.CharacterName);

		var textColor = isPlayerMessage ? PlayerTextColor : NpcDisplayHandler.GetNpcColorHex(_selectedNpcTemplate?.NpcIdentifier);
		var speakerName = isPlayerMessage ? Global.CharacterName.ToString() : NpcDisplayHandler.GetNpcName(_selectedNpcTemplate?.NpcIdentifier);
		// Produces BBCode for the RichTextLabels: an NPC line "Hi <name>" for character Hero
		// becomes "[color=<npc hex>]<npc name>:[/color] Hi Hero".
		return $"[color={textColor}]{speakerName}:[/color] {message.Replace("<name>", Global.CharacterName)}";
	}

	private void UpdateSelectedQuestButtonDisplay()
	{
		// Quest selections expose HasNextDialog as a property, while prompts use a method.
		var hasNextDialog = _selectedQuest?.HasNextDialog ?? false;
		_selectedQuestBackButton?.SetVisible(hasNextDialog);
		_selectedQuestNextButtonContainer?.SetVisible(hasNextDialog);
		// Back and Next appear only while more dialog remains; the last page shows just the accept
		// button, labelled Accept or Complete by state.
		_selectedQuestAcceptButton?.SetVisible(!hasNextDialog);
		if (!hasNextDialog)
			_selectedQuestAcceptButton?.Label?.SetText(_selectedQuest?.QuestState == QuestState.Available
				? AcceptQuestButtonText
				: CompleteQuestButtonText);
	}

	private void CompleteDialogFlow()
	{
		// A selected NPC and a selected quest are both needed; without either, nothing is sent and
		// the panel stays open.
		if (_selectedNpcTemplate is not { NpcIdentifier: var npcIdentifier } || _selectedQuest == null) return;

		switch (_selectedQuest.QuestState)
		{
			case QuestState.Available:
				// Accepting sends a network request through RpcHandler, while completing an Active
				// quest raises a local event. Any other state sends nothing but still closes the
				// panel.
				Nodes.RpcHandler?.SendPlayerQuestInitiationRequest(_selectedQuest.QuestIdentifier, npcIdentifier);
				if (_selectedQuest.InitiationVisualHelper is { } initiationVisualHelper)
					Events.InvokeVisualHelperTriggered(initiationVisualHelper);
				break;
			case QuestState.Active:
				Events.InvokeQuestCompletionRequested(_selectedQuest.QuestIdentifier, npcIdentifier);
				if (_selectedQuest.CompletionVisualHelper is { } completionVisualHelper)
					Events.InvokeVisualHelperTriggered(completionVisualHelper);
				break;
		}

		Close();
	}

	private void OnExitTabPressed()
	{
		Close();
	}

	public void Close()
	{
		// The close sound plays only while visible, so a second Close is silent. Nulling the
		// template means the ended event fires once per interaction.
		if (IsVisible()) _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DialogClose);
		if (_selectedNpcTemplate != null)
		{
			Events.InvokeNpcInteractionEnded(_selectedNpcTemplate.NpcIdentifier);
			_selectedNpcTemplate = null;
		}

		_selectedPrompt = null;
		_selectedQuest = null;
		_merchantInventory = null;
		Hide();
	}
}
