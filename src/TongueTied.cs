/*
 * Defines the Tongue Tied forest quest as a set of fixed data. It is unlocked after the
 * SlayOfTheLand quest and asks the player to defeat 6 toads and collect 2 toad tongues. The reward
 * is 15 small life and 15 small mana potions, plus a choice between two potion crafting recipes.
 */
using System.Collections.Generic;

internal class TongueTied : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.TongueTied;

    public override string DisplayName => "Tongue Tied";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// Only the quest list is set here, so every other prerequisite field keeps its default value.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        Quests = [QuestIdentifier.SlayOfTheLand]
    };

    /// <summary>
    /// Each read builds a fresh list, so a caller that edits the returned list does not change what
    /// later reads return.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(6, EnemyIdentifier.Toad),
        new CollectItemObjective(2, ItemIdentifier.ToadTongue),
    ];

    /// <summary>
    /// The two recipes sit inside one choice entry rather than being listed as two separate
    /// rewards.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.SmallLifePotion, Quantity: 15),
        new QuestRewardItem(ItemIdentifier.SmallManaPotion, Quantity: 15),
        new QuestRewardItemChoice([
            new QuestRewardItem(ItemIdentifier.SmallLifePotionCraftingRecipe),
            new QuestRewardItem(ItemIdentifier.SmallManaPotionCraftingRecipe),
        ]),
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage()
        {
            Message = "Those Sluggys weren't the only issue, a group of Toadims have been spotted near the camp too. Can you take care of those for me too? Careful, they can be a bit jumpy.",
            IsPlayerMessage = false,
        },
    ];
    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage()
        {
            Message = "Thanks! You're really getting the hang of this.",
            IsPlayerMessage = false,
        },
    ];
}
