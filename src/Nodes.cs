using Godot;

/// <summary>
/// Node paths for all major singletons that need to be globally accessible.
/// If a singleton is added or the name of a singleton node is changed,
/// it should be updated here.
/// </summary>
public static class NodePaths
{
    /// <summary>
    /// Paths under /root are autoload singletons; those under /root/GameWorld exist only while that
    /// scene is loaded.
    /// </summary>
    public static readonly NodePath ApiHandler = new NodePath("/root/ApiHandler");
    public static readonly NodePath BackgroundMusic = new NodePath("/root/BackgroundMusic");
    public static readonly NodePath CharacterSelectionScreen = new NodePath("/root/CharacterSelectionScreen");
    public static readonly NodePath CraftingPanel = new NodePath("/root/GameWorld/UserInterface/CraftingPanel");
    public static readonly NodePath Enemies = new NodePath("/root/GameWorld/Enemies");
    public static readonly NodePath EnemySpirits = new NodePath("/root/GameWorld/EnemySpirits");
    public static readonly NodePath GameServer = new NodePath("/root/GameServer");
    public static readonly NodePath GameWorld = new NodePath("/root/GameWorld");
    public static readonly NodePath Global = new NodePath("/root/Global");
    public static readonly NodePath MerchantPanel = new NodePath("/root/GameWorld/UserInterface/MerchantPanel");
    public static readonly NodePath Player = new NodePath("/root/GameWorld/Player");
    public static readonly NodePath PlayerSpells = new NodePath("/root/GameWorld/PlayerSpells");
    public static readonly NodePath RpcHandler = new NodePath("/root/RpcHandler");
    public static readonly NodePath SceneController = new NodePath("/root/SceneController");
    public static readonly NodePath SoundEffectPlayer = new NodePath("/root/SoundEffectPlayer");
    public static readonly NodePath UserInterface = new NodePath("/root/GameWorld/UserInterface");
}

/// <summary>
/// This script contains references to the singletons that are globally accessed throughout the game.
/// All globals are assigned to their respective variables upon startup when the _Ready() function is called.
/// </summary>
public partial class Nodes : Node
{
    // The name of each node must match exactly with their respective node path in the static class above.
    public static ApiHandler ApiHandler;
    /// <summary>
    /// Static so any script can reach these services without a node lookup; they stay null until
    /// _Ready below has run.
    /// </summary>
    public static GameServer GameServer;
    public static Global Global;
    public static RpcHandler RpcHandler;
    public static SceneController SceneController;

    /// <summary>
    /// This node must be ready after the singletons it looks up, or GetNode fails for any that are
    /// not yet in the tree.
    /// </summary>
    public override void _Ready()
    {
        // Only the root-level singletons are cached here; the GameWorld paths are resolved by
        // callers when needed, since that scene can be absent.
        ApiHandler = GetNode<ApiHandler>(NodePaths.ApiHandler);
        GameServer = GetNode<GameServer>(NodePaths.GameServer);
        Global = GetNode<Global>(NodePaths.Global);
        RpcHandler = GetNode<RpcHandler>(NodePaths.RpcHandler);
        SceneController = GetNode<SceneController>(NodePaths.SceneController);
    }
}
