/// <summary>
/// Dungeon stage whose type is always Entrance, set from identifier and map.
/// </summary>
public class EntranceStage : DungeonStage
{
    public EntranceStage(DungeonStageIdentifier identifier, MapIdentifier mapIdentifier) : base(identifier,
        DungeonStageType.Entrance, mapIdentifier)
    {
    }
}
