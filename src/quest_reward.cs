using MemoryPack;

/// <summary>
/// Represents rewards in a quest.
/// </summary>
[MemoryPackable, MemoryPackUnion(0, typeof(QuestRewardItem)), MemoryPackUnion(1, typeof(QuestRewardExperience))]
public abstract partial record QuestReward;

/// <summary>
/// Represents a reward in a quest.
/// </summary>
/// <param name="Currency">
/// The amount of currency to give to the player.
/// </param>
public record QuestRewardCurrency(int Currency) : QuestReward {
    public readonly int Currency = Currency;
}

/// <summary>
/// Represents a reward in a quest.
/// </summary>
/// <param name="ItemIdentifier">
/// The item identifier of the item to give to the player.
/// </param>
/// <param name="Quantity">
/// The quantity of the item to give to the player.
/// </param>
/// <param name="IsIndestructible">
/// Whether the item to give to the player is indestructible.
/// </param>
/// <param name="CosmeticColor">
/// The cosmetic color of the item to give to the player.
/// </param>
[MemoryPackable]
public partial record QuestRewardItem(ItemIdentifier ItemIdentifier, int Quantity = 1, bool IsIndestructible = false, CosmeticColor CosmeticColor = CosmeticColor.None) : QuestReward {
    /// <summary>
    /// Declaring a field with the parameter's name replaces the property the record would generate,
    /// so each value is a public readonly field set only by the constructor and still compared by
    /// record equality.
    /// </summary>
    public readonly ItemIdentifier ItemIdentifier = ItemIdentifier;
    public readonly int Quantity = Quantity;
    /// <summary>
    /// When omitted, the reward is destructible and uses CosmeticColor.None.
    /// </summary>
    public readonly bool IsIndestructible = IsIndestructible;
    public readonly CosmeticColor CosmeticColor = CosmeticColor;
}

/// <summary>
/// Represents a reward in a quest.
/// </summary>
/// <param name="Experience">
/// The amount of experience to give to the player.
/// </param>
[MemoryPackable]
public partial record QuestRewardExperience(int Experience) : QuestReward {
    /// <summary>
    /// A readonly field replaces the generated property here too.
    /// </summary>
    public readonly int Experience = Experience;
}
