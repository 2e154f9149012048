/*
 * Immutable popup payload records, each of which fixes its PopupMessageType through a computed
 * Type property, so a consumer can switch on Type and cast to the matching record. Required
 * members must be set in the object initializer.
 */
using System.Collections.Generic;


public record HouseInvitation : IPopupMessageData
{
    public required string InviterName { get; init; }
    public PopupMessageType Type => PopupMessageType.House;
}

public record PartyInvitation : IPopupMessageData
{
    public required string InviterName { get; init; }
    public required string PartyId { get; init; }
    public PopupMessageType Type => PopupMessageType.Party;
}

public record QuestRewardsMessage : IPopupMessageData
{
    public required QuestIdentifier QuestIdentifier { get; init; }
    /// <summary>
    /// Record equality compares this list by reference, not by its contents.
    /// </summary>
    public required List<int> RewardSelections { get; init; }
    public PopupMessageType Type => PopupMessageType.QuestRewards;
}

public record QuestRewardsSelectionMessage : IPopupMessageData
{
    public required QuestIdentifier QuestIdentifier { get; init; }
    public required NpcIdentifier NpcIdentifier { get; init; }
    /// <summary>
    /// This is a required field rather than an init property, so it can still be reassigned after
    /// construction.
    /// </summary>
    public required List<QuestRewardItemChoice> RewardItemChoices;
    public PopupMessageType Type => PopupMessageType.QuestRewardsSelection;
}
