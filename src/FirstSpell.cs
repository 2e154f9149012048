/*
 * Defines the quest that follows NewArrival. It asks for an EnergyBall spell objective and pays
 * out potions and a staff. It is the only quest in this set that overrides both visual helpers:
 * the spells page on start and the inventory page on completion. Every property is
 * expression-bodied, so each access returns a newly built instance.
 */
using System.Collections.Generic;

internal class FirstSpell : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.FirstSpell;

    public override string DisplayName => "First Spell";

    public override RegionIdentifier Region => RegionIdentifier.Forest;

    /// <summary>
    /// No MinimumLevel is set. The only condition given here is that NewArrival is listed as a
    /// prerequisite quest.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new QuestPrerequisites
    {
        Quests = [QuestIdentifier.NewArrival]
    };

    public override List<QuestObjective> Objectives =>
    [
        new SpellObjective(1, SpellIdentifier.EnergyBall)
    ];

    public override List<QuestReward> CompletionRewards =>
    [
        new QuestRewardItem(ItemIdentifier.SmallLifePotion, 25),
        new QuestRewardItem(ItemIdentifier.SmallManaPotion, 25),
        new QuestRewardItem(ItemIdentifier.BasicStaff, 1, true)
    ];

    /// <summary>
    /// The nullable return type lets quests leave these helpers unset. This one points to the
    /// spells page at the start, which matches the dialog asking the player to allocate a spell
    /// point.
    /// </summary>
    public override VisualHelper? InitiationVisualHelper => VisualHelper.SpellsPageHelper;

    public override VisualHelper? CompletionVisualHelper => VisualHelper.InventoryPageHelper;

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new NpcDialogMessage
        {
            Message =
                "You unlocked your spirit energy but you can't do much with it until you allocate that energy to a spell. Go ahead and allocate your first spell point.",
            IsPlayerMessage = false
        }
    ];

    public override List<NpcDialogMessage> CompletionMessages =>
    [
        new NpcDialogMessage
        {
            // The literal token <name> is kept as-is in the string; nothing in this class replaces
            // it.
            Message =
                "Great! <name>, I hereby grant you the title of mage!",
            IsPlayerMessage = false
        },
        new NpcDialogMessage
        {
            Message =
                "But don't get ahead of yourself, the monsters in this forest are dangerous! I'll give you some potions to get started. If you ever run out and need a top-up go see Chip, the merchant.",
            IsPlayerMessage = false
        },
        new NpcDialogMessage
        {
            Message =
                "Oh — I almost forgot! To hunt monsters, you'll need a weapon. Here, take this spare staff. Yeah, it's a little beat up, but it'll get the job done.",
            IsPlayerMessage = false
        }
    ];
}
