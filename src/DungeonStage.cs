/*
 * Serializable abstract base for dungeon stages, holding the stage's map and a settable completion
 * flag.
 */
using MemoryPack;


[MemoryPackable(GenerateType.Object)]
[MemoryPackUnion(0, typeof(ClearEnemiesStage))]
public abstract partial class DungeonStage(MapIdentifier mapIdentifier, bool isCompleted)
{
    public readonly MapIdentifier MapIdentifier = mapIdentifier;
    public bool IsCompleted { get; set; } = isCompleted;
}
