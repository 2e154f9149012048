using System.Collections;
using System.Linq;
using Godot;

/// <summary>
/// Entering the world and what happens in it without items: the game server's handshake, the
/// map and the filled user interface, moving, chat, profiles, leaving.
/// </summary>
public sealed partial class WorldTests : JobTest
{
    private const string ChatBox = "GameWorld/UserInterface/ChatBox";

    private const string ChatInput = ChatBox + "/MessageInput";

    private const string Profile = "GameWorld/UserInterface/PlayerProfile";

    /// <summary>The other player whose avatar's first position is noted, and that position.</summary>
    private string _watchedName;

    private Vector2? _firstSeenAt;

    public override void _Process(double delta) => _firstSeenAt ??= _watchedName == null ? null : OtherPlayerNamed(_watchedName)?.GlobalPosition;

    [Test]
    public IEnumerator TestEnterWorld()
    {
        var name = NewName("Enter");
        yield return NewPlayerInWorld(name);

        Assert.Equal(AccountRole.Player, Global.Role.GetValueOrDefault(AccountRole.Admin));
        Assert.IsNotNull(Node<Map>("GameWorld/MapContainer/Map"), "no map was loaded");
        Assert.Equal("Forest: Base Camp", Text("GameWorld/UserInterface/MapLabel"));
        Assert.Equal("32", Text("GameWorld/UserInterface/PlayerStatBars/MaxLifeLabel"), "the life bar is not filled");
        Assert.Equal("Q", Text("GameWorld/UserInterface/SpellBar/SpellBarSlot1/KeyLabel"), "the spell bar shows no key");
        foreach (var panel in new[] { "UserInterface/DestroyItemPanel", "UserInterface/MoveItemPanel", "Player/ExpressionWheel" })
            Assert.IsFalse(Shown("GameWorld/" + panel), $"{panel} shows on entry");
        yield return Until(() => Nodes.GameServer.GetServerTime() != null, "the server time is known");

        // The book's settings page holds the audio settings with the character pitch.
        Do("press toggle_book_panel");
        Do("release toggle_book_panel");
        Do("click GameWorld/UserInterface/BookPanel/SettingsTab");
        Do("type GameWorld/UserInterface/BookPanel/SettingsPage/Audio/CharacterPitchContainer/CharacterPitchSlider 1.1");
        Assert.IsTrue(System.Math.Abs(Settings.LoadSettings().CharacterPitch - 1.1) < 1e-6, "the character pitch is not saved");
        Do($"type GameWorld/UserInterface/BookPanel/SettingsPage/Audio/CharacterPitchContainer/CharacterPitchSlider {Settings.DefaultPitchScale}");
    }

    [Test]
    public IEnumerator TestOtherPlayerMovesAndLeaves()
    {
        yield return NewPlayerInWorld(NewName("Watcher"));
        using var other = new OtherClient();
        var otherName = NewName("Walker");
        _watchedName = otherName;
        yield return other.EnterWorld(otherName);

        OtherPlayer Walker() => OtherPlayerNamed(otherName);
        yield return Until(() => Walker() != null, "the other player shows");
        // The world states keep the avatar where it first showed while the player stands still.
        var start = Walker().GlobalPosition;
        Assert.IsTrue(_firstSeenAt?.DistanceTo(start) < 1, $"the standing player moved from {_firstSeenAt} to {start}");

        other.Do("press move_right");
        other.Do("wait 1");
        other.Do("release move_right");
        yield return Until(() => Walker().GlobalPosition.X > start.X + 20, "the other player is seen moving right");

        other.Do("press jump");
        other.Do("wait 0.2");
        other.Do("release jump");
        yield return Until(() => Walker().GlobalPosition.Y < start.Y - 20, "the other player is seen jumping");
        yield return Until(() => Walker().GlobalPosition.Y > start.Y - 1, "the other player is seen landing");
        other.Do("press crouch");
        yield return Until(() => Walker().Sprite.Display.ActiveBodyAnimation == PlayerBodyAnimation.Crouch, "the other player is seen crouching");
        other.Do("release crouch");

        // The other client's screen shows where this player stands; its commands take effect in
        // the order given (the key opens the book before the click on its tab).
        yield return other.Look("GameWorld/OtherPlayers");
        Assert.IsTrue(other.Screen.Contains("(OtherPlayer) at ("), "the other client's tree shows no position:\n" + other.Screen);
        other.Do("key Tab");
        other.Do("click GameWorld/UserInterface/BookPanel/SettingsTab");
        yield return other.Look("GameWorld/UserInterface/BookPanel/SettingsPage");
        Assert.IsTrue(other.Screen.StartsWith("SettingsPage (SettingsPage)\n"), "the settings page does not show:\n" + other.Output[^System.Math.Min(other.Output.Length, 2000)..]);

        // Closing the window does nothing in the game world; the player leaves through the exit
        // confirmation (the first press closes the book).
        other.Do("press exit");
        other.Do("release exit");
        other.Do("wait 0.2");
        other.Do("press exit");
        other.Do("release exit");
        other.Do("wait 0.2");
        other.Do("click GameWorld/UserInterface/ExitGameConfirmation/MenuButton");
        yield return Until(() => Walker() == null, "the other player is seen leaving");
    }

    [Test]
    public IEnumerator TestChat()
    {
        yield return AdminInWorld();
        Assert.Equal(AccountRole.Admin, Global.Role.GetValueOrDefault(AccountRole.Player));
        using var other = new OtherClient();
        var otherName = NewName("Talker");
        yield return other.EnterWorld(otherName);
        yield return Until(() => OtherPlayerNamed(otherName) != null, "the other player shows");

        // A player's "/admin" message reaches nobody, an empty one is not sent, and a map message
        // reaches the map, censored in the chat and shown above its author.
        other.Do($"click {ChatBox}/MapTab");
        foreach (var message in new[] { "/admin sneaky", string.Empty, "hello shit" })
        {
            other.Do("press focus_chat");
            other.Do("release focus_chat");
            other.Do("wait 0.1");
            if (message.Length > 0) other.Do($"type {ChatInput} {message}");
            other.Do($"submit {ChatInput}");
        }
        yield return Until(() => Text($"{ChatBox}/MapMessages").Contains("hello ****"), "the map message shows, censored");
        Assert.Equal(1, Text($"{ChatBox}/MapMessages").Split('\n').Count(line => line.Contains(otherName + ":")), "one message from the other player");
        Assert.IsFalse(Text($"{ChatBox}/WorldMessages").Contains("sneaky"), "a player's admin message reached an admin");
        Assert.IsTrue(OtherPlayerNamed(otherName).FindChild<ChatPopup>().Visible, "no message above the author");

        // The admin channel reaches the admins only. Its messages land in the selected tab, which
        // keeps the last 50 messages.
        Say("/admin all hands");
        yield return Until(() => Text($"{ChatBox}/WorldMessages").Contains("all hands"), "the admin message shows");
        for (var i = 1; i <= 51; i++) Say($"/admin {i}");
        yield return Until(() => Text($"{ChatBox}/WorldMessages").Contains("] 51\n"), "the last admin message shows");
        Assert.IsFalse(Text($"{ChatBox}/WorldMessages").Contains("all hands"), "the tab keeps more than 50 messages");

        // Up and Down browse the sent messages, back to the draft.
        Do("press focus_chat");
        Do("release focus_chat");
        yield return Until(() => Node<LineEdit>(ChatInput).HasFocus(), "the chat is focused");
        Do("type " + ChatInput + " draft");
        Do("key Up");
        yield return Until(() => Text(ChatInput) == "/admin 51", "Up shows the last message");
        Do("key Down");
        yield return Until(() => Text(ChatInput) == "draft", "Down goes back to the draft");
        Node<LineEdit>(ChatInput).Clear();
        Do("press exit");
        Do("release exit");

        other.Do("wait 0.5");
        yield return other.Look(ChatBox);
        Assert.IsFalse(other.Screen.Contains("all hands"), "the admin message reached a player");

        // The author's name opens the author's profile.
        Do($"click {ChatBox}/MapTab");
        Do($"click {ChatBox}/MapMessages");
        yield return Until(() => Shown(Profile) && Text($"{Profile}/NameLabel") == otherName, "the author's profile shows");
    }

    [Test]
    public IEnumerator TestOtherPlayerProfileAndReport()
    {
        yield return NewPlayerInWorld(NewName("Viewer"));
        using var other = new OtherClient();
        var otherName = NewName("Shown");
        yield return other.EnterWorld(otherName);
        yield return Until(() => OtherPlayerNamed(otherName) != null, "the other player shows");

        Do($"click GameWorld/OtherPlayers/{OtherPlayerNamed(otherName).Name}/Sprite/ClickableArea");
        yield return Until(() => Shown(Profile) && Text($"{Profile}/NameLabel") == otherName, "the other player's profile shows");
        Assert.Equal("Level 1 Mage", Text($"{Profile}/LevelAndClassLabel"));

        Do($"click {Profile}/ReportButton");
        Assert.IsTrue(Node<Button>($"{Profile}/SubmitReportButton").Disabled, "a report without a reason can be sent");
        Do($"click {Profile}/HarassmentCheckBox");
        Do($"click {Profile}/SubmitReportButton");
        Assert.IsFalse(Shown(Profile), "the profile stays open after the report");
        yield return Until(() => Text($"{ChatBox}/WorldMessages").Contains("Report submitted successfully"), "the report is accepted");
    }

    [Test]
    public IEnumerator TestLeaveGame()
    {
        var name = NewName("Leaver");
        yield return NewPlayerInWorld(name);
        Do("press move_right");
        yield return Wait(0.5);
        Do("release move_right");
        yield return Wait(0.5);
        var left = Node<Player>("GameWorld/Player").GlobalPosition;

        yield return ToSignIn();
        Assert.IsFalse(GameServer.ServerConnectionEstablished, "the game server connection is still open");
        Assert.IsNull(Multiplayer.MultiplayerPeer, "the game server connection is still open");

        // Back in the world, the player stands where it left.
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        Assert.IsTrue(Node<Player>("GameWorld/Player").GlobalPosition.DistanceTo(left) < 1, $"left at {left}, back at {Node<Player>("GameWorld/Player").GlobalPosition}");
    }

    [Test]
    public void TestServerTimeSync()
    {
        // Before any latency sample, the one-way latency is taken as 50 ms (times in µs); a drift
        // of up to 25 ms keeps the local clock, a larger one resets it.
        var gameServer = new GameServer();
        gameServer.ProcessServerTimeResponse(1_000_000);
        Assert.Equal(1_050_000L, gameServer.GetServerTime());
        gameServer.ProcessServerTimeResponse(1_020_000);
        Assert.Equal(1_050_000L, gameServer.GetServerTime());
        gameServer.ProcessServerTimeResponse(1_100_000);
        Assert.Equal(1_150_000L, gameServer.GetServerTime());
    }

    private OtherPlayer OtherPlayerNamed(string name) =>
        Node<OtherPlayers>("GameWorld/OtherPlayers")?.GetChildren().OfType<OtherPlayer>().FirstOrDefault(o => o.FindChild<PlayerName>()?.Text == name);

    /// <summary>Sends a chat message as the user does: focus the chat, type, submit.</summary>
    private static void Say(string message)
    {
        Do("press focus_chat");
        Do("release focus_chat");
        Do($"type {ChatInput} {message}");
        Do($"submit {ChatInput}");
    }
}
