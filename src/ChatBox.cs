/*
 * A Godot chat panel that shows three tabbed channels (World, Map, Party), each with its own
 * RichTextLabel, message counter and scroll bar. Incoming text goes through PushMessage, which
 * drops the oldest line past the cap, escapes and optionally censors the text, makes the author
 * name a clickable link, and lights a bubble on inactive tabs. Outgoing text is read from the
 * LineEdit in SubmitMessage, sent through the RPC handler, and kept in a short history that Up and
 * Down recall in _Input. _Ready records the start positions that SetDisplaySize offsets from, so
 * Initialize relies on _Ready having run first. Event subscriptions made in _Ready are removed in
 * _ExitTree.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public partial class ChatBox : Control
{
	private const string ReportFailedMessage = "Failed to submit report, please contact an admin";

	private const string ReportSucceededMessage = "Report submitted successfully";

	private const string ServerAuthorName = "[Server]";

	/// <summary>
	/// Size of the sent-message history; once SubmitMessage adds a sixth entry, the oldest one is
	/// removed.
	/// </summary>
	private const int PreviousMessagesCapacity = 5;

	/// <summary>
	/// Per-channel line cap: once a channel reaches 50 lines, PushMessage removes its first
	/// paragraph before appending a new one.
	/// </summary>
	private const int MaxMessagesCount = 50;

	/// <summary>
	/// Scratch buffer reused by PushMessage and cleared after each use, so it holds nothing between
	/// calls.
	/// </summary>
	private readonly StringBuilder _messageBuilder = new();

	/// <summary>
	/// Newest entry first, so index 0 is the first message the Up key recalls.
	/// </summary>
	private readonly LinkedList<string> _previousMessages = new();

	[Export]
	private PanelContainer _chatBackground;

	private Vector2 _chatBackgroundInitialPosition;

	/// <summary>
	/// Static, so all instances share it; only the first _Ready that finds it null fetches the
	/// node.
	/// </summary>
	private static SoundEffectPlayer _soundEffectPlayer;

	private VScrollBar _mapChannelScrollBar;

	/// <summary>
	/// Tracks the lines pushed to the map label and is kept in step with its paragraphs by
	/// PushMessage; a zero count also keeps the scroll-down button hidden.
	/// </summary>
	private int _mapMessageCount;

	[Export]
	private RichTextLabel _mapMessages;

	[Export]
	private TextureRect _mapNotificationBubble;

	[Export]
	private TextureButton _mapTab;

	[Export]
	private LineEdit _messageInput;

	private VScrollBar _partyChannelScrollBar;

	private int _partyMessageCount;

	[Export]
	private RichTextLabel _partyMessages;

	[Export]
	private TextureRect _partyNotificationBubble;

	[Export]
	private TextureButton _partyTab;

	/// <summary>
	/// Draft text kept while browsing history, restored when Down moves past the newest entry.
	/// </summary>
	private string _pendingMessage = string.Empty;

	/// <summary>
	/// -1 means the user is not browsing history; otherwise it is an index into _previousMessages.
	/// </summary>
	private int _previousMessageIndex = -1;

	[Export]
	private TextureButton _scrollDownButton;

	private ChatChannel _selectedChannel;

	[Export]
	private HBoxContainer _tabsContainer;

	private Vector2 _tabsContainerInitialPosition;

	private VScrollBar _worldChannelScrollBar;

	private int _worldMessageCount;

	[Export]
	private RichTextLabel _worldMessages;

	[Export]
	private TextureRect _worldNotificationBubble;

	[Export]
	private TextureButton _worldTab;

	[Export]
	private TextureButton _smallChatButton;

	[Export]
	private TextureButton _mediumChatButton;

	[Export]
	private TextureButton _largeChatButton;

	private bool _censored;

	/// <summary>
	/// Stays null until a size button is pressed, so the first press of any size applies and saves,
	/// even if it matches the size given to Initialize.
	/// </summary>
	private Settings.ChatBoxSize? _chatBoxSize;

	/// <exclude />
	private ChatChannel SelectedChannel
	{
		get => _selectedChannel;
		set
		{
			// Assigning the current channel again does nothing, so the tabs and bubbles are not
			// reprocessed.
			if (_selectedChannel == value)
				return;
			_selectedChannel = value;
			ProcessSelectedChannel(_selectedChannel);
		}
	}

	/// <exclude />
	public override void _Ready()
	{
		Events.ChatCensored += OnChatCensored;
		Events.FocusStateChanged += OnFocusStateChanged;
		Events.PlayerReportCompleted += OnPlayerReportCompleted;

		// ??= means only the first instance looks up the node; later instances reuse the static
		// reference.
		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

		// Captured before any resize, because SetDisplaySize always offsets from these start
		// positions rather than from the current ones.
		_chatBackgroundInitialPosition = _chatBackground?.Position ?? Vector2.Zero;
		_tabsContainerInitialPosition = _tabsContainer?.Position ?? Vector2.Zero;
		_messageInput?.SetMaxLength(General.MaxChatMessageLength); // Server only supports a max of 120
		// Each label starts with an empty line, which gives the trailing empty paragraph that
		// PushMessage's trimming expects.
		_mapMessages?.Newline();
		_partyMessages?.Newline();
		_worldMessages?.Newline();

		_mapChannelScrollBar = _mapMessages?.GetVScrollBar();
		_partyChannelScrollBar = _partyMessages?.GetVScrollBar();
		_worldChannelScrollBar = _worldMessages?.GetVScrollBar();
		if (_mapChannelScrollBar != null)
			_mapChannelScrollBar.ValueChanged += OnMapChannelScrollBarValueChanged;
		if (_partyChannelScrollBar != null)
			_partyChannelScrollBar.ValueChanged += OnPartyChannelScrollBarValueChanged;
		if (_worldChannelScrollBar != null)
			_worldChannelScrollBar.ValueChanged += OnWorldChannelScrollBarValueChanged;

		// Called directly because the setter ignores a value equal to the default, so the first
		// tab state would otherwise never be applied.
		ProcessSelectedChannel(SelectedChannel);
	}

	/// <exclude />
	public override void _ExitTree()
	{
		Events.ChatCensored -= OnChatCensored;
		Events.FocusStateChanged -= OnFocusStateChanged;
		Events.PlayerReportCompleted -= OnPlayerReportCompleted;

		if (_mapChannelScrollBar != null)
			_mapChannelScrollBar.ValueChanged -= OnMapChannelScrollBarValueChanged;
		if (_partyChannelScrollBar != null)
			_partyChannelScrollBar.ValueChanged -= OnPartyChannelScrollBarValueChanged;
		if (_worldChannelScrollBar != null)
			_worldChannelScrollBar.ValueChanged -= OnWorldChannelScrollBarValueChanged;
	}

	/// <exclude />
	public override void _Input(InputEvent inputEvent)
	{
		// Focuses chat only if the input is not already focused and OnFocusStateChanged has not
		// disabled it; AcceptEvent stops other nodes from handling the same press.
		if (inputEvent.IsActionPressed(Actions.FocusChat) && _messageInput?.HasFocus() == false && _messageInput?.FocusMode != FocusModeEnum.None)
		{
			SetFocus(true);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.Exit))
		{
			SetFocus(false);
		}
		else if (_messageInput?.HasFocus() == true && inputEvent is InputEventKey inputEventKey && inputEvent.IsPressed())
		{
			if (inputEventKey.GetKeycode() == Key.Up)
			{
				// Stops at the oldest entry: with three stored messages, index 2 is the last one
				// reachable.
				if (_previousMessageIndex >= _previousMessages.Count - 1)
					return;
				// Saves the current text as the draft only on the first Up press, and only if no
				// draft is already stored.
				if (_previousMessageIndex < 0 && _pendingMessage == string.Empty)
					_pendingMessage = _messageInput?.GetText() ?? string.Empty;
				_previousMessageIndex++;
				_messageInput?.SetText(_previousMessages.ElementAt(_previousMessageIndex));
				_messageInput?.SetCaretColumn(_messageInput?.GetText().Length ?? 0);
				AcceptEvent();
			}
			else if (inputEventKey.GetKeycode() == Key.Down)
			{
				if (_previousMessageIndex < 0)
					return;
				_previousMessageIndex--;
				// Pressing Down from index 0 restores the draft and clears it; this branch returns
				// without calling AcceptEvent.
				if (_previousMessageIndex < 0)
				{
					_messageInput?.SetText(_pendingMessage);
					_pendingMessage = string.Empty;
					return;
				}
				_messageInput?.SetText(_previousMessages.ElementAt(_previousMessageIndex));
				_messageInput?.SetCaretColumn(_messageInput?.GetText().Length ?? 0);
				AcceptEvent();
			}
		}
	}

	/// <summary>
	///   Pushes a new message into a chat channel.
	/// </summary>
	public void PushMessage(ChatChannel channel, long? authorPlayerId, string authorName, string message)
	{
		// Admin messages have no label of their own, so they appear in whichever tab is selected.
		// The cap check and count below use that tab, so an Admin message counts toward its cap;
		// the bubble check uses the original channel, so an Admin message never shows a bubble.
		var tabChannel = channel == ChatChannel.Admin ? _selectedChannel : channel;
		// Null for any channel other than World, Map or Party, and the message is then dropped.
		var channelMessages = GetChannelMessages(tabChannel);
		if (channelMessages == null)
			return;
		if (IsChannelMessageCountAtCapacity(tabChannel))
		{
			// Paragraph 0 is the first line. There is always a new line, even when empty, which is paragraph 1.
			channelMessages.RemoveParagraph(0);
			DecrementMessageCount(tabChannel);
		}

		// Only the author part is underlined and wrapped in meta carrying the player id, so a
		// click on it raises the label's meta signal; PopAll closes both tags before the body is
		// added.
		_messageBuilder.Append(authorName);
		_messageBuilder.Append(':');
		if (authorPlayerId != null)
			channelMessages.PushMeta(authorPlayerId.Value);
		channelMessages.PushUnderline();
		channelMessages.AppendText(_messageBuilder.ToString());
		channelMessages.PopAll();
		_messageBuilder.Clear();

		_messageBuilder.Append(' ');
		// The body is escaped first, and the profanity filter runs on the escaped text only when
		// censoring is on.
		_messageBuilder.Append(_censored ? Profanity.RemoveProfanities(EscapeBbCode(message)) : EscapeBbCode(message));
		// The trailing newline keeps an empty final paragraph, so the next message starts on its
		// own line.
		_messageBuilder.AppendLine();
		channelMessages.AppendText(_messageBuilder.ToString());

		IncrementMessageCount(tabChannel);

		_messageBuilder.Clear();

		// Compares against the original channel, so messages on the active tab never show a
		// bubble.
		if (_selectedChannel == channel)
			return;

		// Show the appropriate notification alert if the message was pushed to an inactive tab.
		switch (channel)
		{
			case ChatChannel.Map:
				_mapNotificationBubble?.Show();
				break;
			case ChatChannel.Party:
				_partyNotificationBubble?.Show();
				break;
			case ChatChannel.World:
				_worldNotificationBubble?.Show();
				break;
		}
	}

	/// <summary>
	///   Initializes the chat box. Should only be called once.
	/// </summary>
	public void Initialize(Settings.ChatBoxSize chatBoxSize)
	{
		SetDisplaySize(chatBoxSize);

		switch (chatBoxSize)
		{
			case Settings.ChatBoxSize.Small:
				// SetPressedNoSignal stops the button handler from running, so the setting is not
				// saved again and _chatBoxSize stays null.
				_smallChatButton?.SetPressedNoSignal(true);
				break;
			case Settings.ChatBoxSize.Medium:
				_mediumChatButton?.SetPressedNoSignal(true);
				break;
			case Settings.ChatBoxSize.Large:
				_largeChatButton?.SetPressedNoSignal(true);
				break;
		}
	}

	/// <summary>
	///   Changes the size of the chat.
	/// </summary>
	private void SetDisplaySize(Settings.ChatBoxSize chatBoxSize)
	{
		// The width is fixed at 360 and the height comes from GetChatBoxHeight.
		_chatBackground?.SetSize(new Vector2(360, GetChatBoxHeight(chatBoxSize)));
		// The box moves up by 80 pixels per unit of the size's integer value, so it grows upward;
		// a value of 2 raises both nodes by 160.
		_chatBackground?.SetPosition(new Vector2(_chatBackgroundInitialPosition.X, _chatBackgroundInitialPosition.Y - ((int)chatBoxSize * 80)));
		_tabsContainer?.SetPosition(new Vector2(_tabsContainerInitialPosition.X, _tabsContainerInitialPosition.Y - ((int)chatBoxSize * 80)));

		// The visible height has changed, so the scroll-down button check is rerun for the active
		// tab.
		switch (SelectedChannel)
		{
			case ChatChannel.Map:
				OnMapChannelScrollBarValueChanged((float?)_mapChannelScrollBar?.Value ?? 0);
				break;
			case ChatChannel.Party:
				OnPartyChannelScrollBarValueChanged((float?)_partyChannelScrollBar?.Value ?? 0);
				break;
			case ChatChannel.World:
				OnWorldChannelScrollBarValueChanged((float?)_worldChannelScrollBar?.Value ?? 0);
				break;
		}
	}

	/// <summary>
	///   Sets whether the chat box has input focus.
	/// </summary>
	/// <param name="focus"> Whether the chat box should have focus or not. </param>
	public void SetFocus(bool focus)
		=> _messageInput?.CallDeferred(focus ? Actions.GrabFocus : Actions.ReleaseFocus);

	/// <summary>
	///   Sets whether the chat should be censored.
	/// </summary>
	/// <param name="censored"> If the chat should be censored. </param>
	public void SetCensored(bool censored) => _censored = censored;

	/// <summary>
	///   Displays the session timeout warning in the local chat box.
	/// </summary>
	/// <param name="remainingMs"> The remaining time in milliseconds before the timeout. </param>
	public void DisplaySessionTimeoutWarning(long remainingMs)
		=> PushMessage(SelectedChannel, null, ServerAuthorName, SessionTimeoutWarningMessage(remainingMs));

	/// <summary>
	/// Integer division truncates the minutes: 179,000 ms gives 2.
	/// </summary>
	private static string SessionTimeoutWarningMessage(long remainingMs)
		=> $"You've nearly reached the maximum session time. You will be logged out in approximately {Convert.ToInt32(remainingMs / 60_000)} minutes.";

	/// <summary>
	///   Submits the message that was input.
	/// </summary>
	private void SubmitMessage()
	{
		string message = _messageInput?.GetText();
		if (string.IsNullOrEmpty(message))
			return;
		// A "/admin" prefix sends to the Admin channel, and the full text, prefix included, is
		// sent unchanged.
		Nodes.RpcHandler?.SendChatMessage(message.StartsWith("/admin") ? ChatChannel.Admin : SelectedChannel, message);
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ChatBoxSubmit);
		_messageInput?.Clear();
		// Only an immediate repeat is skipped; an earlier duplicate is still added again.
		if (_previousMessages.First?.Value != message) // Same as previous, don't bother including.
			_previousMessages.AddFirst(message);
		// Removes the oldest entry once the history holds more than five messages.
		if (_previousMessages.Count > PreviousMessagesCapacity)
			_previousMessages.RemoveLast();
		// Resets history browsing, so the next Up starts again from the newest entry.
		_previousMessageIndex = -1;
	}

	/// <returns> Gets the appropriate <see cref="RichTextLabel" /> for the given chat channel. </returns>
	/// <param name="channel"> The chat channel. </param>
	private RichTextLabel GetChannelMessages(ChatChannel channel)
	{
		switch (channel)
		{
			case ChatChannel.World:
				return _worldMessages;
			case ChatChannel.Map:
				return _mapMessages;
			case ChatChannel.Party:
				return _partyMessages;
			default:
				return null;
		}
	}

	/// <returns> The given <c>bbcodeText</c> with all brackets escaped. </returns>
	/// <param name="bbcodeText"> The text to escape. </param>
	private static string EscapeBbCode(string bbcodeText) => bbcodeText.Replace("[", "[lb]");

	/// <summary>
	/// Lets other systems know chat has taken keyboard input.
	/// </summary>
	private static void OnMessageInputFocusEntered() => Events.InvokeChatInputFocused();

	private static void OnMessageInputFocusExited() => Events.InvokeChatInputUnfocused();

	private void OnMessageInputTextChanged(string newText)
	{
		// Keeps the draft in step with the typed text, which is why the Up handler may find a
		// draft already stored.
		_pendingMessage = newText;
		_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ChatBoxTyping);
	}

	private void OnMessageInputTextSubmitted(string newText)
	{
		SubmitMessage();
		_messageInput?.ReleaseFocus();
		// Clears the draft so that later history browsing does not restore text that was already
		// sent.
		_pendingMessage = string.Empty;
	}

	/// <summary>
	///   Sets the selected channel tab.
	/// </summary>
	/// <param name="selectedChannel"> The selected chat channel. </param>
	private void ProcessSelectedChannel(ChatChannel selectedChannel)
	{
		// The no-signal setters change the tab visuals without firing the tab-pressed handlers
		// again.
		_worldTab?.SetPressedNoSignal(selectedChannel == ChatChannel.World);
		_mapTab?.SetPressedNoSignal(selectedChannel == ChatChannel.Map);
		_partyTab?.SetPressedNoSignal(selectedChannel == ChatChannel.Party);
		_worldMessages?.SetVisible(selectedChannel == ChatChannel.World);
		_mapMessages?.SetVisible(selectedChannel == ChatChannel.Map);
		_partyMessages?.SetVisible(selectedChannel == ChatChannel.Party);

		switch (selectedChannel)
		{
			case ChatChannel.World:
				_worldNotificationBubble?.Hide();
				break;
			case ChatChannel.Map:
				_mapNotificationBubble?.Hide();
				break;
			case ChatChannel.Party:
				_partyNotificationBubble?.Hide();
				break;
		}
	}

	private void OnWorldTabPressed()
	{
		SelectedChannel = ChatChannel.World;
		// The -1 fallback makes the value > -1 check fail, so the scroll-down button is hidden
		// when there is no scroll bar.
		OnWorldChannelScrollBarValueChanged((float?)_worldChannelScrollBar?.Value ?? -1);
	}

	private void OnMapTabPressed()
	{
		SelectedChannel = ChatChannel.Map;
		OnMapChannelScrollBarValueChanged((float?)_mapChannelScrollBar?.Value ?? -1);
	}

	private void OnPartyTabPressed()
	{
		SelectedChannel = ChatChannel.Party;
		OnPartyChannelScrollBarValueChanged((float?)_partyChannelScrollBar?.Value ?? -1);
	}

	/// <summary>
	/// Channels without a label never count as full.
	/// </summary>
	private bool IsChannelMessageCountAtCapacity(ChatChannel channel)
	{
		switch (channel)
		{
			case ChatChannel.World:
				return _worldMessageCount >= MaxMessagesCount;
			case ChatChannel.Map:
				return _mapMessageCount >= MaxMessagesCount;
			case ChatChannel.Party:
				return _partyMessageCount >= MaxMessagesCount;
			default:
				return false;
		}
	}

	/// <summary>
	///   Increments the message count for the specified channel.
	/// </summary>
	/// <param name="channel">The channel to increment the message count for.</param>
	private void IncrementMessageCount(ChatChannel channel)
	{
		switch (channel)
		{
			case ChatChannel.World:
				_worldMessageCount++;
				break;
			case ChatChannel.Map:
				_mapMessageCount++;
				break;
			case ChatChannel.Party:
				_partyMessageCount++;
				break;
		}
	}

	/// <summary>
	///   Decrements the message count for the specified channel.
	/// </summary>
	/// <param name="channel">The channel to decrement the message count for.</param>
	private void DecrementMessageCount(ChatChannel channel)
	{
		switch (channel)
		{
			case ChatChannel.World:
				_worldMessageCount--;
				break;
			case ChatChannel.Map:
				_mapMessageCount--;
				break;
			case ChatChannel.Party:
				_partyMessageCount--;
				break;
		}
	}

	/// <summary>
	/// The button shows only while the view is above the bottom: with MaxValue 500 and a label
	/// height of 160, a value of 300 is below 340 and shows it, while 340 hides it.
	/// </summary>
	private void OnMapChannelScrollBarValueChanged(double value) => _scrollDownButton?.SetVisible(_mapMessageCount > 0 && value > -1 && value < (_mapChannelScrollBar?.MaxValue ?? 0) - (_mapMessages?.GetRect().Size.Y ?? 0));

	private void OnPartyChannelScrollBarValueChanged(double value) => _scrollDownButton?.SetVisible(_partyMessageCount > 0 && value > -1 && value < (_partyChannelScrollBar?.MaxValue ?? 0) - (_partyMessages?.GetRect().Size.Y ?? 0));

	private void OnWorldChannelScrollBarValueChanged(double value) => _scrollDownButton?.SetVisible(_worldMessageCount > 0 && value > -1 && value < (_worldChannelScrollBar?.MaxValue ?? 0) - (_worldMessages?.GetRect().Size.Y ?? 0));

	private void OnScrollDownButtonPressed()
	{
		var messages = GetChannelMessages(SelectedChannel);
		// Scrolls to the last paragraph, which is the trailing empty line, so the newest message
		// comes into view.
		messages?.ScrollToParagraph(messages.GetParagraphCount() - 1);
	}

	private void OnSmallChatButtonPressed()
	{
		// Repeated presses of the current size are ignored, so the setting is not saved again.
		if (_chatBoxSize == Settings.ChatBoxSize.Small)
			return;
		_chatBoxSize = Settings.ChatBoxSize.Small;
		SetDisplaySize(Settings.ChatBoxSize.Small);
		Settings.SaveChatBoxSize(Settings.ChatBoxSize.Small);
	}

	private void OnMediumChatButtonPressed()
	{
		if (_chatBoxSize == Settings.ChatBoxSize.Medium)
			return;
		_chatBoxSize = Settings.ChatBoxSize.Medium;
		SetDisplaySize(Settings.ChatBoxSize.Medium);
		Settings.SaveChatBoxSize(Settings.ChatBoxSize.Medium);
	}

	private void OnLargeChatButtonPressed()
	{
		if (_chatBoxSize == Settings.ChatBoxSize.Large)
			return;
		_chatBoxSize = Settings.ChatBoxSize.Large;
		SetDisplaySize(Settings.ChatBoxSize.Large);
		Settings.SaveChatBoxSize(Settings.ChatBoxSize.Large);
	}

	private void OnWorldMessagesMetaClicked(Variant meta)
	{
		// The meta holds the player id that PushMessage attached to the author name.
		var playerId = meta.AsInt64();
		Nodes.RpcHandler?.SendPlayerProfileRequest(playerId);
	}

	private void OnMapMessagesMetaClicked(Variant meta)
	{
		var playerId = meta.AsInt64();
		Nodes.RpcHandler?.SendPlayerProfileRequest(playerId);
	}

	private void OnPartyMessagesMetaClicked(Variant meta)
	{
		var playerId = meta.AsInt64();
		Nodes.RpcHandler?.SendPlayerProfileRequest(playerId);
	}

	private static int GetChatBoxHeight(Settings.ChatBoxSize chatBoxSize)
	{
		switch (chatBoxSize)
		{
			case Settings.ChatBoxSize.Small:
				return 160;
			case Settings.ChatBoxSize.Medium:
				return 240;
			case Settings.ChatBoxSize.Large:
				return 320;
			default:
				// Unknown sizes fall back to the small height.
				return 160;
		}
	}

	private void OnChatCensored(bool censored) => SetCensored(censored);

	private void OnFocusStateChanged(Player.FocusState focusState)
	{
		// Input can take focus only when nothing or the chat itself holds focus; FocusMode None
		// also blocks the focus-chat shortcut in _Input.
		if (_messageInput != null)
			_messageInput.FocusMode = focusState switch
			{
				Player.FocusState.None or Player.FocusState.Chat => FocusModeEnum.All,
				_ => FocusModeEnum.None,
			};
	}

	/// <summary>
	/// The report result goes to the active tab as a server-authored line with no clickable author.
	/// </summary>
	private void OnPlayerReportCompleted(bool success)
		=> PushMessage(
			SelectedChannel,
			null,
			ServerAuthorName,
			success ? ReportSucceededMessage : ReportFailedMessage);
}
