/*
 * Quest objective for killing a given enemy up to maxProgress, starting at zero progress or,
 * through MemoryPack, restoring saved progress.
 */
using MemoryPack;

[MemoryPackable]
public partial class KillEnemyObjective : QuestObjective
{

    public readonly EnemyIdentifier EnemyIdentifier;

    public KillEnemyObjective(int maxProgress, EnemyIdentifier enemyIdentifier) : base(maxProgress, 0)
    {
        EnemyIdentifier = enemyIdentifier;
    }

#pragma warning disable CS8618
    [MemoryPackConstructor]
    public KillEnemyObjective(int maxProgress, int progress, EnemyIdentifier enemyIdentifier) : base(maxProgress, 0)
    {
        // Saved progress is assigned as stored, skipping the cap in SetProgress.
        Progress = progress;
        EnemyIdentifier = enemyIdentifier;
    }
#pragma warning restore CS8618

}
