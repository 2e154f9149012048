/*
 * Quest objective for collecting a given item up to maxProgress, starting at zero progress or,
 * through MemoryPack, restoring saved progress.
 */
using MemoryPack;

[MemoryPackable]
public partial class CollectItemObjective : QuestObjective
{

    public readonly ItemIdentifier ItemIdentifier;

    public CollectItemObjective(int maxProgress, ItemIdentifier itemIdentifier) : base(maxProgress, 0)
    {
        ItemIdentifier = itemIdentifier;
    }

#pragma warning disable CS8618
    [MemoryPackConstructor]
    public CollectItemObjective(int maxProgress, int progress, ItemIdentifier itemIdentifier) : base(maxProgress, 0)
    {
        // Saved progress is assigned as stored, skipping the cap in SetProgress.
        Progress = progress;
        ItemIdentifier = itemIdentifier;
    }
#pragma warning restore CS8618

}
