/*
 * Checks interface state that the client keeps for a character: each test changes it by simulated
 * keys or clicks, then signs out and back in through ToSignIn, SignIn and EnterWorld and expects
 * it restored, or brings in an OtherClient to see the change from another player's screen. The
 * account of NewPlayerInWorld is signed in again by the lowercased character name, and a second
 * character of that account tells per-character settings from shared ones. The cutscene test
 * places its trigger areas itself, at the player's position.
 */
using System.Collections;
using System.Linq;
using Godot;

/// <summary>
/// The user interface's own jobs, which ask the server nothing new: key bindings, the expression
/// wheel, the minimap, the quest tracker and cutscenes, each saved where the game saves it.
/// </summary>
public sealed partial class InterfaceTests : JobTest
{
    private const string Book = "GameWorld/UserInterface/BookPanel";
    private const string Bindings = Book + "/SettingsPage/KeyBindings/BindingsContainer";
    private const string AdminPanel = "GameWorld/UserInterface/AdminPanel";

    [Test]
    public IEnumerator TestRebindKeyPerCharacter()
    {
        var name = NewName("Keys");
        yield return NewPlayerInWorld(name);
        yield return OpenSettingsPage();
        Do($"click {Bindings}/Jump");
        // Clicking a binding puts it into listening state, and the next key press becomes the
        // binding.
        Assert.Equal("Press key", Text($"{Bindings}/Jump/ActionKey"));
        Do("key K");
        yield return Wait(0.1);
        Assert.Equal("K", Text($"{Bindings}/Jump/ActionKey"));
        // (Key)'K' is Godot's Key.K, whose code is the letter's uppercase character, 75.
        Assert.IsTrue(JumpKey() == (Key)'K', "the input map does not follow the new binding");

        // Another character of the account keeps the default; the first gets its own binding back.
        var other = NewName("Keys");
        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return CreateCharacter(other);
        yield return EnterWorld(other);
        // A second character still has the default Space, so bindings are stored per character.
        Assert.Equal("Space", Text($"{Bindings}/Jump/ActionKey"));
        Assert.IsTrue(JumpKey() == Key.Space, "another character got the first one's binding");
        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        Assert.Equal("K", Text($"{Bindings}/Jump/ActionKey"));
        Assert.IsTrue(JumpKey() == (Key)'K', "the binding was not restored");
    }

    /// <summary>The admin panel's toggle is listed for an admin only, also after an admin played.</summary>
    [Test]
    public IEnumerator TestAdminToggleOnlyForAdmins()
    {
        yield return AdminInWorld();
        Assert.IsNotNull(Node<KeyBinding>($"{Bindings}/Toggle Admin Panel"), "an admin has no admin panel toggle");
        yield return OpenSettingsPage();
        // The path is quoted because the binding's node name contains spaces.
        Do($"click \"{Bindings}/Toggle Admin Panel\"");
        Do("key G");
        yield return Wait(0.1);
        // The book panel opened for the settings is closed before G is pressed again.
        Do("press toggle_book_panel");
        Do("release toggle_book_panel");
        Do("key G");
        yield return Until(() => Shown(AdminPanel), "the admin's key opens the admin panel");

        // A player signed in after the admin on the same client has neither the toggle nor its key.
        yield return NewPlayerInWorld(NewName("Plain"));
        // The same client now runs a plain player, who must inherit neither the admin's binding
        // nor its toggle.
        Assert.IsNull(Node<KeyBinding>($"{Bindings}/Toggle Admin Panel"), "a player has the admin panel toggle");
        Do("key G");
        // A fixed wait, since the check is that nothing opens.
        yield return Wait(0.2);
        Assert.IsFalse(Shown(AdminPanel), "the admin's key opens the admin panel for a player");
    }

    [Test]
    public IEnumerator TestExpressionSeenByOthers()
    {
        yield return NewPlayerInWorld(NewName("Face"));
        Do("key Equal");
        Do("click GameWorld/Player/ExpressionWheel/AngryExpressionIcon");
        // The local face changes at the click, without waiting for the server.
        Assert.Equal(PlayerFaceAnimation.ExpressAngry, Node<Player>("GameWorld/Player").Sprite.Display.ActiveFaceAnimation);
        Assert.IsFalse(Shown("GameWorld/Player/ExpressionWheel"), "the wheel stays open after a pick");

        // The second client is disposed when the test ends, whether or not its waits succeed.
        using var other = new OtherClient();
        var otherName = NewName("Smile");
        yield return other.EnterWorld(otherName);
        // Smiler finds the other player among OtherPlayers by the text of its PlayerName, and
        // gives null until that player has arrived.
        OtherPlayer Smiler() => Node<OtherPlayers>("GameWorld/OtherPlayers")?.GetChildren().OfType<OtherPlayer>().FirstOrDefault(o => o.FindChild<PlayerName>()?.Text == otherName);
        yield return Until(() => Smiler() != null, "the other player shows");
        other.Do("key Equal");
        other.Do("click GameWorld/Player/ExpressionWheel/CheerfulExpressionIcon");
        yield return Until(() => Smiler().Sprite.Display.ActiveFaceAnimation == PlayerFaceAnimation.ExpressCheerful, "the other player's face is seen cheerful", 5);
    }

    [Test]
    public IEnumerator TestMinimapVisibilitySaved()
    {
        const string frame = "GameWorld/MinimapLayer/MinimapFrame";
        var name = NewName("Mini");
        yield return NewPlayerInWorld(name);
        Assert.IsTrue(Shown(frame), "the minimap does not show");
        Do("press toggle_minimap");
        Do("release toggle_minimap");
        yield return Wait(0.1);
        Assert.IsFalse(Shown(frame), "the minimap's key does not hide it");

        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        // The minimap still hidden after entering again shows the setting was saved and restored.
        Assert.IsFalse(Shown(frame), "the minimap's visibility was not restored");
        Do("press toggle_minimap");
        Do("release toggle_minimap");
        yield return Wait(0.1);
        Assert.IsTrue(Shown(frame), "the minimap does not show again");
    }

    [Test]
    public IEnumerator TestQuestTrackerShownPerCharacter()
    {
        var name = NewName("Track");
        yield return NewPlayerInWorld(name);
        Assert.IsFalse(Shown("GameWorld/UserInterface/QuestTracker"), "the tracker shows before it was opened");
        Do("press toggle_quest_tracker");
        Do("release toggle_quest_tracker");
        yield return Wait(0.1);
        // Opened with no quest tracked, the tracker shows its closed texture.
        Assert.IsTrue(Shown("GameWorld/UserInterface/QuestTracker/ClosedTexture"), "the tracker does not show, closed, with nothing tracked");

        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        Assert.IsTrue(Shown("GameWorld/UserInterface/QuestTracker"), "the tracker's visibility was not restored");
    }

    /// <summary>
    /// A map's cutscene trigger plays its cutscene once per character, and its event trigger shows
    /// and hides a key hint. (No map scene places them here, so the test puts them where the player
    /// stands.)
    /// </summary>
    [Test]
    public IEnumerator TestTriggerAreasPlayCutsceneOnceAndShowHints()
    {
        yield return NewPlayerInWorld(NewName("Scene"));
        var map = Node<Map>("GameWorld/MapContainer/Map");
        var player = Node<Player>("GameWorld/Player");
        // Wide enough that the cutscene's own walk stays inside it, as around a map's spawn point.
        var trigger = new CutsceneTriggerArea { Cutscene = Cutscene.GameWorldEntry, GlobalPosition = player.GlobalPosition };
        trigger.AddChild(new CollisionShape2D { Shape = new CircleShape2D { Radius = 1000 } });
        map.AddChild(trigger);
        // The map label hiding marks the cutscene's start; the focus state then has to be
        // Cutscene.
        yield return Until(() => !Shown("GameWorld/UserInterface/MapLabel"), "the cutscene hides the interface", 5);
        Assert.Equal(Player.FocusState.Cutscene, player.CurrentFocusState);
        yield return Until(() => Shown("GameWorld/UserInterface/MapLabel"), "the cutscene ends", 20);
        Assert.Equal(Player.FocusState.None, player.CurrentFocusState);
        // Settings keeps the cutscene as viewed, which is what must stop it from playing again
        // below.
        Assert.IsTrue(Settings.GetCutsceneViewed(Cutscene.GameWorldEntry), "the cutscene was not remembered");

        // The first area is freed and given time to go before a second area with the same cutscene
        // is placed.
        trigger.QueueFree();
        yield return Wait(0.2);
        map.AddChild(new CutsceneTriggerArea { Cutscene = Cutscene.GameWorldEntry, GlobalPosition = player.GlobalPosition });
        yield return Wait(0.5);
        // After half a second the label still shows, so the viewed cutscene did not start.
        Assert.IsTrue(Shown("GameWorld/UserInterface/MapLabel"), "a viewed cutscene played again");

        var hint = new EventTriggerArea { Name = "InteractHint", Trigger = EventTrigger.DisplayInteractKey, GlobalPosition = player.GlobalPosition };
        map.AddChild(hint);
        // The hint appears as a KeyDisplay named InteractHint directly under GameWorld.
        yield return Until(() => Node<KeyDisplay>("GameWorld/InteractHint") != null, "the interact key hint shows", 5);
        // Moving the area 500 units away takes the player out of it, which must remove the hint.
        hint.GlobalPosition += new Vector2(500, 0);
        yield return Until(() => Node<KeyDisplay>("GameWorld/InteractHint") == null, "the hint goes when the player leaves", 5);
    }

    private IEnumerator OpenSettingsPage()
    {
        Do("press toggle_book_panel");
        Do("release toggle_book_panel");
        yield return Until(() => Shown(Book), "the book opens");
        Do($"click {Book}/SettingsTab");
        // Checked without waiting: the tab click shows the page at once.
        Assert.IsTrue(Shown(Bindings), "the settings page does not show");
    }

    /// <summary>
    /// The first key event of the Jump action, or null when the action has none.
    /// </summary>
    private static Key? JumpKey() => InputMap.ActionGetEvents(Actions.Jump).OfType<InputEventKey>().FirstOrDefault()?.Keycode;
}
