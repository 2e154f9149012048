using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Godot;

/// <summary>
/// Quests and parties: talking to the NPCs that give and complete quests, the quests page and the
/// tracker, forfeiting; parties made, joined and left through the profile and the invitation popup,
/// their chat, and the quest board's party quests. Driven as the user drives them.
/// </summary>
public sealed partial class QuestTests : JobTest
{
    private const string UserInterface = "GameWorld/UserInterface";
    private const string Dialog = UserInterface + "/DialogPanel";
    private const string Book = UserInterface + "/BookPanel";
    private const string Popup = UserInterface + "/PopupMessage";
    private const string Party = Book + "/SocialPage/PartyPanel";
    private const string Guide = "GameWorld/MapContainer/Map/Npc_ForestBaseCampGuide/NpcSprite/ClickableArea";
    private const string Board = "GameWorld/MapContainer/Map/Npc_ForestBaseCampQuestBoard/NpcSprite/ClickableArea";

    [Test]
    public IEnumerator TestAcceptQuest()
    {
        yield return NewPlayerInWorld(NewName("Newcomer"));

        // A new player is offered only the first quest: the others need it done, or a higher level.
        yield return TalkToGuide();
        Assert.Equal("New Arrival", string.Join(", ", Offered("AvailableQuestsContainer")));
        yield return Accept("New Arrival");
        yield return Until(() => Text($"{UserInterface}/Announcement") == "New quest: New Arrival", "the new quest is announced");

        yield return OpenBook("QuestsTab");
        Assert.Equal("New Arrival", Text($"{Book}/QuestsPage/ActiveQuests/QuestSelector/Label"));
        Do($"click {Book}/QuestsPage/QuestPreview/TrackButton");
        Assert.Equal("New Arrival", Text($"{UserInterface}/QuestTracker/EntryContainer/NewArrival/Button"));
    }

    [Test]
    public IEnumerator TestCompleteQuest()
    {
        yield return NewPlayerInWorld(NewName("Finisher"));
        yield return TalkToGuide();
        yield return Accept("New Arrival");
        yield return Until(() => Player.QuestHandler.ActiveQuests.ContainsKey(QuestIdentifier.NewArrival), "the quest is taken");

        // It has no objectives, so the guide can complete it at once; its reward is a level's experience.
        yield return TalkToGuide();
        Assert.Equal("New Arrival", string.Join(", ", Offered("CompletableQuestsContainer")));
        Do($"click {Dialog}/CompletableQuestsContainer/QuestSelection");
        yield return Until(() => Shown($"{Popup}/QuestRewardsSection") && Player.StatHandler.Level == 2, "the rewards show and the level rises");
        Assert.Equal("15 experience", Text($"{Popup}/QuestRewardsSection/RewardsContainer/QuestRewardExperienceDisplay"));
        Do($"click {Popup}/QuestRewardsSection/AcceptStamp");
        yield return Until(() => !Shown(Popup), "the stamp closes the rewards");

        yield return TalkToGuide();
        Assert.Equal("First Spell", string.Join(", ", Offered("AvailableQuestsContainer")));
    }

    [Test]
    public IEnumerator TestForfeitQuest()
    {
        yield return NewPlayerInWorld(NewName("Quitter"));
        yield return TalkToGuide();
        yield return Accept("New Arrival");
        yield return OpenBook("QuestsTab");
        yield return Until(() => Node<Node>($"{Book}/QuestsPage/ActiveQuests").GetChildCount() == 1, "the quest is active");

        Do($"click {Book}/QuestsPage/QuestPreview/ForfeitButton");
        yield return Until(() => Node<Node>($"{Book}/QuestsPage/AvailableQuests")?.GetChildren().Any(Listed("New Arrival")) == true
                                 && !Node<Node>($"{Book}/QuestsPage/ActiveQuests").GetChildren().Any(Listed("New Arrival")), "the quest is available again");
        Assert.IsFalse(Player.QuestHandler.ActiveQuests.ContainsKey(QuestIdentifier.NewArrival));
    }

    /// <summary>What the NPCs refuse: quests they don't give, quests not yet available, completing what isn't done.</summary>
    [Test]
    public IEnumerator TestQuestRequestsRefused()
    {
        yield return NewPlayerInWorld(NewName("Asker"));
        var rpc = Nodes.RpcHandler;
        rpc.SendPlayerQuestInitiationRequest(QuestIdentifier.FirstSpell, NpcIdentifier.ForestBaseCampGuide);
        rpc.SendPlayerQuestInitiationRequest(QuestIdentifier.NewArrival, NpcIdentifier.ForestBaseCampMerchant);
        rpc.SendPlayerQuestCompletionRequest(QuestIdentifier.NewArrival, NpcIdentifier.ForestBaseCampGuide, []);
        yield return AnsweredInTurn();
        Assert.Equal(0, Player.QuestHandler.ActiveQuests.Count + Player.QuestHandler.CompletedQuests.Count);

        // First Spell's spell level is not reached, so the guide does not complete it.
        rpc.SendPlayerQuestInitiationRequest(QuestIdentifier.NewArrival, NpcIdentifier.ForestBaseCampGuide);
        rpc.SendPlayerQuestCompletionRequest(QuestIdentifier.NewArrival, NpcIdentifier.ForestBaseCampGuide, []);
        rpc.SendPlayerQuestInitiationRequest(QuestIdentifier.FirstSpell, NpcIdentifier.ForestBaseCampGuide);
        rpc.SendPlayerQuestCompletionRequest(QuestIdentifier.FirstSpell, NpcIdentifier.ForestBaseCampGuide, []);
        yield return AnsweredInTurn();
        Assert.IsTrue(Player.QuestHandler.ActiveQuests.ContainsKey(QuestIdentifier.FirstSpell), "First Spell was not given");
        Assert.Equal(QuestIdentifier.NewArrival, Player.QuestHandler.CompletedQuests.Single());
    }

    [Test]
    public IEnumerator TestParty()
    {
        var name = NewName("Leader");
        yield return NewPlayerInWorld(name);
        using var other = new OtherClient();
        var otherName = NewName("Joiner");
        yield return other.EnterWorld(otherName);
        yield return Until(() => OtherSprite(otherName) != null, "the other player shows");

        // Outside a party there is no one to invite to.
        yield return InviteFromProfile(otherName);
        yield return Until(() => Notified($"Party invitation to {otherName} is not valid"), "the invitation is refused");

        yield return OpenBook("SocialTab");
        Do($"click {Party}/CreatePartyButton");
        yield return Until(() => Members().SequenceEqual([name]), "the party is made");

        yield return InviteFromProfile(otherName);
        yield return WaitForPopup(other, $"{name} invited you to their party");
        other.Do($"click {Popup}/InviteSection/DeclineStamp");
        yield return Until(() => Notified($"{otherName} declined your party invitation"), "the invitation is declined");

        yield return InviteFromProfile(otherName);
        yield return WaitForPopup(other, $"{name} invited you to their party");
        other.Do($"click {Popup}/InviteSection/AcceptStamp");
        yield return Until(() => Members().SequenceEqual([name, otherName]), "the other player joins");

        other.Do("click GameWorld/UserInterface/ChatBox/PartyTab");
        other.Do("type GameWorld/UserInterface/ChatBox/MessageInput see you at the board");
        other.Do("submit GameWorld/UserInterface/ChatBox/MessageInput");
        yield return Until(() => Text($"{UserInterface}/ChatBox/PartyMessages").Contains($"{otherName}:[/u][/url] see you at the board"), "the party chat arrives");

        other.Do("press toggle_book_panel");
        other.Do("release toggle_book_panel");
        other.Do("wait 0.2");
        other.Do($"click {Book}/SocialTab");
        other.Do($"click {Party}/LeavePartyButton");
        yield return Until(() => Members().SequenceEqual([name]) && Notified($"{otherName} left the party"), "the other player leaves");
    }

    [Test]
    public IEnumerator TestPartyQuests()
    {
        yield return NewPlayerInWorld(NewName("Bounty"));
        yield return OpenBoard();
        yield return Until(() => Notified("You must be in a party"), "the board asks for a party");
        Assert.IsFalse(Shown($"{UserInterface}/QuestBoard"), "the board opened outside a party");

        yield return OpenBook("SocialTab");
        Do($"click {Party}/CreatePartyButton");
        yield return Until(() => Player.PartyHandler.IsInParty, "the party is made");
        yield return CloseBook();

        // The board's one option is the region's first quest with kills and collected items.
        yield return OpenBoard();
        var objectives = $"{UserInterface}/QuestBoard/PartyQuestOption/ObjectivesContainer";
        yield return Until(() => Node<Node>(objectives)?.GetChildCount() == 3, "the board shows its party quest");
        Assert.Equal("• Kill 10 Jr. Sluggy", Text($"{objectives}/QuestObjectiveDisplay/ObjectiveDescription"));
        Do($"click {UserInterface}/QuestBoard/PartyQuestOption/AcceptStamp");

        yield return OpenBook("SocialTab");
        var panel = $"{Book}/SocialPage/PartyQuestPanel";
        yield return Until(() => Node<Node>($"{panel}/ObjectivesContainer").GetChildCount() == 3, "the party quest is taken");
        Assert.Equal("• Sluggy Shell: 0 / 3", Text($"{panel}/ObjectivesContainer/{Node<Node>($"{panel}/ObjectivesContainer").GetChild(2).Name}/ObjectiveDescription"));
        Do($"click {panel}/TrackButton");
        Assert.IsTrue(Shown($"{UserInterface}/QuestTracker/PartyQuestEntry"), "the tracker does not show the party quest");
    }

    /// <summary>
    /// The rewards popup: a quest without rewards to show (Barely Alive) does not hold back the next
    /// message; a choice whose selection is out of range is skipped, the next choices still show
    /// their own selections.
    /// </summary>
    [Test]
    public IEnumerator TestRewardsPopup()
    {
        yield return NewPlayerInWorld(NewName("Rewarded"));
        var popup = Node<PopupMessage>(Popup);
        popup.DisplayQuestRewards(new QuestRewardsMessage { QuestIdentifier = QuestIdentifier.BarelyAlive, RewardSelections = [] });
        popup.DisplayPartyInvite(new PartyInvitation { InviterName = "Someone", PartyId = "party" });
        Assert.Equal("Someone invited you to their party", Text($"{Popup}/InviteSection/InviteLabel"));

        Node<QuestRewardsSection>($"{Popup}/QuestRewardsSection").DisplayQuestRewards(QuestIdentifier.AskingFurSomeHelp, [5, 0, 2]);
        yield return null;
        var color = typeof(QuestRewardItemDisplay).GetField("_cosmeticColor", BindingFlags.Instance | BindingFlags.NonPublic)!;
        var shown = Node<Node>($"{Popup}/QuestRewardsSection/RewardsContainer").GetChildren().Select(display => (CosmeticColor)color.GetValue(display));
        Assert.Equal("Red, Blue", string.Join(", ", shown));
    }

    private static Player Player => Nodes.Global.GetPlayer();

    /// <summary>
    /// Asks for the player's own profile and waits for it: the server answers in turn, so the
    /// requests sent before it have been answered (or refused) by then.
    /// </summary>
    private IEnumerator AnsweredInTurn()
    {
        Node<PlayerProfile>($"{UserInterface}/PlayerProfile").Close();
        Nodes.RpcHandler.SendPlayerProfileRequest(Player.PlayerId);
        yield return Until(() => Shown($"{UserInterface}/PlayerProfile"), "the server answers");
    }

    /// <summary>The names of the quests a dialog list shows.</summary>
    private IEnumerable<string> Offered(string container) =>
        Node<Node>($"{Dialog}/{container}").GetChildren().OfType<QuestSelection>().Select(q => q.Text);

    /// <summary>Picks a quest in the open dialog, reads its lines and accepts it.</summary>
    private IEnumerator Accept(string quest)
    {
        var selection = Node<Node>($"{Dialog}/AvailableQuestsContainer").GetChildren().OfType<QuestSelection>().First(q => q.Text == quest);
        Do($"click {Dialog}/AvailableQuestsContainer/{selection.Name}");
        while (!Shown($"{Dialog}/SelectedQuestAcceptButton")) Do($"click {Dialog}/SelectedQuestNextButton");
        Do($"click {Dialog}/SelectedQuestAcceptButton");
        yield return Until(() => !Shown(Dialog), "the dialog closes");
    }

    /// <summary>Clicks the guide and waits a frame, so that the lists of its last dialog are gone.</summary>
    private IEnumerator TalkToGuide()
    {
        Do($"click {Guide}");
        yield return null;
        yield return Until(() => Shown(Dialog), "the guide's dialog shows");
    }

    private IEnumerator OpenBook(string tab)
    {
        if (!Shown(Book))
        {
            Do("press toggle_book_panel");
            Do("release toggle_book_panel");
            yield return Until(() => Shown(Book), "the book opens");
        }

        Do($"click {Book}/{tab}");
    }

    private IEnumerator CloseBook()
    {
        if (!Shown(Book)) yield break;

        Do("press exit");
        Do("release exit");
        yield return Until(() => !Shown(Book), "the book closes");
    }

    private IEnumerator OpenBoard()
    {
        Do($"click {Board}");
        yield return Until(() => Shown($"{Dialog}/QuestBoardButton"), "the board's dialog shows");
        Do($"click {Dialog}/QuestBoardButton");
    }

    private static System.Func<Node, bool> Listed(string quest) => selector => selector.GetNodeOrNull<Label>("Label")?.Text == quest;

    private bool Notified(string message) => Text($"{UserInterface}/NotifierMessages").Contains(message);

    private IEnumerable<string> Members() =>
        Node<Node>($"{Party}/ActiveMembersContainer").GetChildren().Select(label => ((Label)label).Text);

    private OtherPlayer OtherSprite(string name) =>
        Node<OtherPlayers>("GameWorld/OtherPlayers")?.GetChildren().OfType<OtherPlayer>().FirstOrDefault(o => o.FindChild<PlayerName>()?.Text == name);

    /// <summary>Opens the other player's profile from its sprite and invites it to the party.</summary>
    private IEnumerator InviteFromProfile(string name)
    {
        if (Shown($"{UserInterface}/PlayerProfile")) Do($"click {UserInterface}/PlayerProfile/ExitTab");
        yield return CloseBook();
        Do($"click GameWorld/OtherPlayers/{OtherSprite(name).Name}/Sprite/ClickableArea");
        yield return Until(() => Shown($"{UserInterface}/PlayerProfile") && Text($"{UserInterface}/PlayerProfile/NameLabel") == name, "the profile shows");
        Do($"click {UserInterface}/PlayerProfile/PartyInviteButton");
    }

    /// <summary>Waits until the other client's popup shows a message.</summary>
    private static IEnumerator WaitForPopup(OtherClient other, string message)
    {
        for (var look = 0; look < 50; look++)
        {
            yield return other.Look($"{Popup}");
            if (other.Screen.Contains(message) && !other.Screen.Contains("PopupMessage (PopupMessage) [hidden]")) yield break;

            other.Do("wait 0.2");
        }

        throw new System.Exception($"the other client's popup never showed \"{message}\"");
    }
}
