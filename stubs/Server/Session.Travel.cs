// Stand-in for the game server: where a player in the world is, beyond its map.
namespace Server;

public sealed partial class Session
{
    /// <summary>Whose house the player is in (on the player house map).</summary>
    public Session HouseOwner;

    /// <summary>The dungeon run the player is on; null outside a dungeon.</summary>
    public DungeonRun DungeonRun;
}

/// <summary>A run through a dungeon: its mode and its stages (DungeonData's configuration), the stage the player is on.</summary>
public sealed class DungeonRun
{
    public System.Collections.Generic.List<DungeonStage> Stages;
    public bool Hardcore;
    /// <summary>The stage the player is on; -1 before the first.</summary>
    public int StageIndex = -1;
}
