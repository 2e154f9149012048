/*
 * Abstract objective base; union tags 0, 1 and 2 mark the kill, collect and spell subclasses in
 * MemoryPack data.
 */
using MemoryPack;

[MemoryPackable]
[MemoryPackUnion(0, typeof(KillEnemyObjective))]
[MemoryPackUnion(1, typeof(CollectItemObjective))]
[MemoryPackUnion(2, typeof(SpellObjective))]
public abstract partial class QuestObjective
{

    protected QuestObjective(int maxProgress, int progress = 0) {
        MaxProgress = maxProgress;
        Progress = progress;
    }

    public int MaxProgress { get; }

    public int Progress { get; protected set; }

    /// <summary>
    /// Computed, so not serialized.
    /// </summary>
    [MemoryPackIgnore]
    public bool Completed { get => Progress == MaxProgress; }

    /// <summary>
    /// Caps at MaxProgress, so 9 against a MaxProgress of 7 stores 7.
    /// </summary>
    public void SetProgress(int progress) => Progress = Math.Min(progress, MaxProgress);

}
