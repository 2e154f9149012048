/// <summary>
/// Maps the cave hideout storage chest identifier to the StorageChest type and overrides no quest
/// sets.
/// </summary>
internal class CaveHideoutStorageChest : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.CaveHideoutStorageChest;
    public override NpcType NpcType => NpcType.StorageChest;
}
