/*
 * Defines the forest introduction quest, which has no prerequisites and rewards experience
 * computed for level 1. Its opening dialog alternates between NPC and player lines, and
 * IsPlayerMessage marks which side speaks each line.
 */
using System.Collections.Generic;

internal class NewArrival : QuestTemplate
{
    public override QuestIdentifier Identifier => QuestIdentifier.NewArrival;
    public override string DisplayName => "New Arrival";
    public override RegionIdentifier Region => RegionIdentifier.Forest;
    /// <summary>
    /// An empty prerequisites object, so neither a level floor nor an earlier quest is set.
    /// </summary>
    protected override QuestPrerequisites Prerequisites => new();

    /// <summary>
    /// Unlike the expression-bodied properties, this initializer builds the list once per instance,
    /// so every read returns the same list object and any change to it persists.
    /// </summary>
    public override List<QuestReward> CompletionRewards { get; } =
    [
        new QuestRewardExperience(ExperienceCalculator.GetMaxExperienceForLevel(1)),
    ];

    public override List<NpcDialogMessage> InitiationMessages =>
    [
        new()
        {
            // These entries set Message before IsPlayerMessage, which does not matter because the
            // order of assignments in an object initializer does not change the result.
            Message = "Hey! I've never seen your face before, and I know everyone in Animus.",
            IsPlayerMessage = false,
        },
        new()
        {
            Message = "Aaaanyways, I'm Alexis, your go-to guide. What's your name again?",
            IsPlayerMessage = false,
        },
        new()
        {
            Message = "I didn't say… uh, I'm <name>.",
            IsPlayerMessage = true,
        },
        new()
        {
            Message = "Well, <name>, you're in luck, because we could use an extra mage, with all the recent trouble around here… wait, you ARE a mage, right?",
            IsPlayerMessage = false,
        },
        new()
        {
            Message = "Mage? I'm not sure…",
            IsPlayerMessage = true,
        },
        new()
        {
            Message = "Oh beans… okay! I'll share some of my spirit energy with you, so you can channel it to learn your first spell.",
            IsPlayerMessage = false,
        },
    ];
}
