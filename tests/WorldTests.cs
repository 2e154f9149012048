using System.Collections;
using System.Linq;
using Godot;

/// <summary>
/// Entering the world and what happens in it without items: the game server's handshake, the
/// map and the filled user interface, moving, chat, profiles, leaving.
/// </summary>
public sealed partial class WorldTests : JobTest
{
    [Test]
    public IEnumerator TestEnterWorld()
    {
        var name = NewName("Enter");
        yield return NewPlayerInWorld(name);

        Assert.Equal(AccountRole.Player, Global.Role.GetValueOrDefault(AccountRole.Admin));
        Assert.IsNotNull(Node<Map>("GameWorld/MapContainer/Map"), "no map was loaded");
        Assert.Equal("Forest: Base Camp", Text("GameWorld/UserInterface/MapLabel"));
        Assert.Equal("32", Text("GameWorld/UserInterface/PlayerStatBars/MaxLifeLabel"), "the life bar is not filled");
        yield return Until(() => Nodes.GameServer.GetServerTime() != null, "the server time is known");
    }

    [Test]
    public IEnumerator TestOtherPlayerMovesAndLeaves()
    {
        yield return NewPlayerInWorld(NewName("Watcher"));
        using var other = new OtherClient();
        var otherName = NewName("Walker");
        yield return other.EnterWorld(otherName);

        OtherPlayer Walker() => Node<OtherPlayers>("GameWorld/OtherPlayers")?.GetChildren().OfType<OtherPlayer>().FirstOrDefault(o => o.FindChild<PlayerName>()?.Text == otherName);
        yield return Until(() => Walker() != null, "the other player shows");
        var start = Walker().GlobalPosition;

        other.Do("press move_right");
        other.Do("wait 1");
        other.Do("release move_right");
        yield return Until(() => Walker().GlobalPosition.X > start.X + 20, "the other player is seen moving right");

        // Closing the window does nothing in the game world; the player leaves through the exit
        // confirmation (the first presses close the open panels).
        other.Do("press exit");
        other.Do("release exit");
        other.Do("wait 0.2");
        other.Do("press exit");
        other.Do("release exit");
        other.Do("wait 0.2");
        other.Do("click GameWorld/UserInterface/ExitGameConfirmation/MenuButton");
        yield return Until(() => Walker() == null, "the other player is seen leaving");
    }
}
