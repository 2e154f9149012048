/*
 * Defines the Forest quest "Slay of the Land", gated on FirstSpell. It combines kill and collect
 * objectives on snail enemies and grants a fixed bundle of potions, one Wisdom grade-F spirit
 * fragment and ReturnScroll items, with no choice among them.
 */
using System.Collections.Generic;


class SlayOfTheLand : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.SlayOfTheLand;
    public override string DisplayName => "Slay of the Land";
    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// No MinimumLevel is set here, so the level gate is whatever value the prerequisites object
    /// holds when that property is left unset.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new()
    {
        Quests = [QuestIdentifier.FirstSpell],
    };

    /// <summary>
    /// Three objectives go into one list: 10 BabySnail kills, 8 Snail kills and 3 SnailShell items
    /// collected.
    /// </summary>
    public override List<QuestObjective> Objectives =>
    [
        new KillEnemyObjective(10, EnemyIdentifier.BabySnail),
        new KillEnemyObjective(8, EnemyIdentifier.Snail),
        new CollectItemObjective(3, ItemIdentifier.SnailShell),
    ];

    /// <summary>
    /// Holds four QuestRewardItem entries, with no QuestRewardItemChoice among them.
    /// </summary>
    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.SmallLifePotion, 15, false, CosmeticColor.None),
        new QuestRewardItem(ItemIdentifier.SmallManaPotion, 15, false, CosmeticColor.None),
        new QuestRewardItem(ItemIdentifier.WisdomSpiritFragmentGradeF, 1, false, CosmeticColor.None),
        new QuestRewardItem(ItemIdentifier.ReturnScroll, 3, false, CosmeticColor.None),
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new() { Message = "Now that you're a mage it's time to get to work! The Sluggys in the forest have been popping up like crazy and they're nearing the east end of the camp. Could you clear some of them out?", IsPlayerMessage = false },
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new() { Message = "Great work! But I gotta warn ya, compared to the other creatures of this forest snails are a breeze.", IsPlayerMessage = false },
    ];
}
