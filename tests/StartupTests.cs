using System.Collections;
using Godot;

/// <summary>
/// The program's start: project.godot's autoloads under /root, then the main menu.
/// </summary>
public sealed partial class StartupTests : Node
{
    [Test]
    public void TestAutoloadsAndMainMenu()
    {
        foreach (var autoload in new[] { "ApiHandler", "BackgroundMusic", "GameServer", "Global", "RpcHandler", "SceneController", "SoundEffectPlayer", "Nodes" })
            Assert.IsNotNull(GetNodeOrNull("/root/" + autoload), $"{autoload} is missing");

        Assert.IsNotNull(Nodes.Global, "Nodes did not find the other autoloads");
        Assert.IsNotNull(GetNodeOrNull<MainMenu>("/root/MainMenu"), "the main menu is not the current scene");
    }
}
