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
}
