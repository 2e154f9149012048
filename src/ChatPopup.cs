/*
 * Shows one chat message in a panel for five seconds, then hides itself. PushMessage sets the
 * text, restarts the countdown, picks the background for the channel and turns on physics
 * processing. _PhysicsProcess counts the time down and turns itself off once it runs out. Only the
 * primary player's popup subscribes to new-map events, which clear its text; it unsubscribes on
 * exit.
 */
using Godot;

public partial class ChatPopup : PanelContainer
{
    private const int MessageDuration = 5;

    [Export] private RichTextLabel _chatMessage;
    [Export] private NinePatchRect _mapBackground;
    [Export] private NinePatchRect _partyBackground;
    [Export] private bool _isPrimaryPlayerChat;

    private double _messageDuration;

    public override void _Ready()
    {
        ZIndex = (int)EntityZIndex.PlayerChatPopup;

        if (_isPrimaryPlayerChat)
            Events.NewMapLoaded += OnNewMapLoaded;
    }

    public override void _ExitTree()
    {
        if (_isPrimaryPlayerChat)
            Events.NewMapLoaded -= OnNewMapLoaded;
    }

    public override void _PhysicsProcess(double delta)
    {
        _messageDuration -= delta;
        if (_messageDuration > 0)
            return;

        // Processing stays off until the next PushMessage, so a hidden popup does no countdown
        // work.
        SetPhysicsProcess(false);
        Hide();
    }

    public void PushMessage(ChatChannel channel, string message)
    {
        _chatMessage?.SetText(message);
        _messageDuration = MessageDuration;
        // Channels other than Map or Party hide both backgrounds.
        _mapBackground?.SetVisible(channel == ChatChannel.Map);
        _partyBackground?.SetVisible(channel == ChatChannel.Party);

        SetPhysicsProcess(true);
        Show();
    }

    private void OnNewMapLoaded(Map map)
    {
        _chatMessage?.SetText(string.Empty);
    }
}
