/// <summary>
/// Returns a new configuration for a dungeon identifier; only CaveMine is mapped, and every other
/// value yields null.
/// </summary>
public static class DungeonData
{
    public static DungeonConfiguration GetDungeonConfiguration(DungeonIdentifier dungeonIdentifier)
    {
        return dungeonIdentifier switch
        {
            DungeonIdentifier.CaveMine => new CaveMineConfiguration(),
            _ => null
        };
    }
}
