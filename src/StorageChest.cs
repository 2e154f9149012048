/// <summary>
/// Despite the class name, this uses the forest base camp storage chest identifier, paired with the
/// StorageChest type.
/// </summary>
internal class StorageChest : NpcTemplate
{
    public override NpcIdentifier NpcIdentifier => NpcIdentifier.ForestBaseCampStorageChest;
    public override NpcType NpcType => NpcType.StorageChest;
}
