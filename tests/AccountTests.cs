/*
 * Walks the account screens before the game as a user would: each test sends UI commands through
 * Do (click, type) on node paths, then yields Until a condition on the shown text or visibility
 * holds, so it waits for the API's answer rather than a fixed time. The screens are reached only
 * in order, so most tests chain Register, SignIn and CreateCharacter before their own steps. The
 * path constants end in a slash because child names are appended to them directly. Two tests
 * overwrite Global.AuthorizationToken so that the next signed-in request fails.
 */
using System.Collections;
using System.Linq;
using Godot;

/// <summary>
/// The account jobs before the game, from the main menu with the account API up: the client
/// version check, registration, sign-in, character creation and deletion, and the session expiry.
/// Each runs once as it should and once with a mistake its code checks for.
/// </summary>
public sealed partial class AccountTests : JobTest
{
    private const string Menu = "MainMenu/SignInMenu/";
    private const string Registration = "MainMenu/RegistrationMenu/";
    private const string Creation = "CharacterCreationScreen/";
    /// <summary>
    /// One message covers both a refused word and a name already in use, so the loop in
    /// TestCreateCharacter expects the same text for three different names.
    /// </summary>
    private const string NameUnavailable = "This name is invalid or unavailable";

    [Test]
    public IEnumerator TestClientVersionCheck()
    {
        yield return ToSignIn();
        Assert.Equal("Beta v15", Text("MainMenu/ClientVersion"));
        Assert.IsFalse(Shown("MainMenu/DownloadLinkButton"), "an up-to-date client is told to update");

        // The shared server can't be stopped: this is the result ApiHandler raises when its request
        // can't reach the API.
        Events.InvokeClientVersionVerificationCompleted(Global.ClientVersionCheckResponse.ServerOffline);
        // The assertion reads the message the menu shows for ServerOffline; raising the event
        // directly makes no request.
        Assert.Equal("Server is offline, please try again later.", Text("MainMenu/ClientVerificationMessage"));
        Assert.IsFalse(Shown("MainMenu/DownloadLinkButton"), "the server being down is not an outdated client");
    }

    [Test]
    public IEnumerator TestRegister()
    {
        yield return ToSignIn();
        var email = NewName("register") + "@test.example";
        Do($"click {Menu}RegistrationButton");

        // Fill clears each of the three inputs before typing, since the same menu is filled four
        // times and typed text would otherwise join the last attempt's; it then presses
        // CreateAccountButton.
        void Fill(string address, string password, string confirmation)
        {
            foreach (var (input, text) in new[] { ("EmailInput", address), ("PasswordInput", password), ("PasswordConfirmationInput", confirmation) })
            {
                Node<LineEdit>(Registration + input).Clear();
                Do($"type {Registration}{input} {text}");
            }

            Do($"click {Registration}CreateAccountButton");
        }

        // Each attempt mends the mistake of the one before, so the checks are met one at a time:
        // the email's form, then "short" (5 characters, under 8), then a confirmation with an
        // extra x, then the unticked Terms of Service.
        Fill("register.test.example", Password, Password);
        Assert.Equal("Please ensure your email is valid", Text(Registration + "Message"));
        Fill(email, "short", "short");
        Assert.Equal("Please ensure your password is at least 8 characters long", Text(Registration + "Message"));
        Fill(email, Password, Password + "x");
        Assert.Equal("Please ensure your password and confirmation match", Text(Registration + "Message"));
        Fill(email, Password, Password);
        Assert.Equal("Please accept the Terms of Service before proceeding", Text(Registration + "Message"));

        // The inputs still hold the valid values of the last Fill, so ticking the acknowledgement
        // alone makes the next press succeed.
        Do($"click {Registration}TermsOfServiceAcknowledgement");
        Do($"click {Registration}CreateAccountButton");
        yield return Until(() => Shown(Menu + "SignInButton"), "registration returns to the sign-in menu");
        Assert.Equal(email, Text(Menu + "EmailInput"));
        Assert.Equal("Account created, please sign in!", Text(Menu + "Message"));

        // A second account from the same menu.
        yield return Register(email = NewName("register") + "@test.example");
        // The reassigned email names the second account, so the input check and the sign-in that
        // follow refer to it.
        Assert.Equal(email, Text(Menu + "EmailInput"));
        yield return SignIn(email);
    }

    [Test]
    public IEnumerator TestSignInRemembersEmail()
    {
        var email = NewName("signin") + "@test.example";
        yield return Register(email);

        // The input is cleared so that only the wrong password is sent, whatever was in it before.
        Node<LineEdit>(Menu + "PasswordInput").Clear();
        Do($"type {Menu}PasswordInput wrong-password");
        Do($"click {Menu}SignInButton");
        yield return Until(() => Text(Menu + "Message") == "Something went wrong, please try again", "a wrong password fails");
        // After a failure the button must be enabled again, or the user could not retry.
        Assert.IsFalse(Node<Button>(Menu + "SignInButton").Disabled, "the sign-in button is enabled again");

        // Ticking Remember me before this sign-in is what stores the email for the next start of
        // the menu.
        Remember(true);
        yield return SignIn(email);
        var name = NewName("Listed");
        yield return CreateCharacter(name);

        // The next time the menu starts, the remembered email is filled in; signing in without
        // remembering it forgets it again.
        yield return ToSignIn();
        Assert.Equal(email, Text(Menu + "EmailInput"));
        Remember(false);
        yield return SignIn(email);
        Assert.IsNotNull(CharacterButton(name), "the account's character is listed");
        yield return ToSignIn();
        // An empty input shows that signing in with the box unticked removed the stored email.
        Assert.Equal(string.Empty, Text(Menu + "EmailInput"));
    }

    private void Remember(bool remember)
    {
        // A click flips the box, so it is clicked only when its state differs; called with the
        // current state it does nothing.
        if (Node<CheckBox>(Menu + "RememberMeCheckBox").ButtonPressed != remember) Do($"click {Menu}RememberMeCheckBox");
    }

    [Test]
    public IEnumerator TestCreateCharacter()
    {
        // The taken name is created first so that the creation screen can be asked about a name
        // already in use.
        var taken = NewName("Taken");
        var email = NewName("creator") + "@test.example";
        yield return Register(email);
        yield return SignIn(email);
        yield return CreateCharacter(taken);
        Do("click CharacterSelectionScreen/CreateCharacterButton");
        // The screen counts as ready only once the node exists and SceneController is hidden
        // again.
        yield return Until(() => Node<CharacterCreationScreen>("CharacterCreationScreen") != null && !Shown("SceneController"), "the character creation shows");

        // "a-b" has three characters and is refused as too short; the lower and capitalised forms
        // of one word and the taken name all get NameUnavailable.
        foreach (var (name, message) in new[] { ("a-b", "Name is too short"), ("shitty1", NameUnavailable), ("Shitty1", NameUnavailable), (taken, NameUnavailable) })
        {
            Node<LineEdit>(Creation + "NameInput").Clear();
            Do($"type {Creation}NameInput {name}");
            Do($"click {Creation}VerifyNameButton");
            yield return Until(() => Text(Creation + "Message") == message, $"{name} is refused with \"{message}\"");
            // The next name is typed only after VerifyNameButton is enabled again, so its click is
            // not lost on a disabled button.
            yield return Until(() => !Node<Button>(Creation + "VerifyNameButton").Disabled, "the name check ends");
        }

        var created = NewName("Chosen");
        Node<LineEdit>(Creation + "NameInput").Clear();
        Do($"type {Creation}NameInput {created}");
        Do($"click {Creation}VerifyNameButton");
        yield return Until(() => Text(Creation + "Message") == created + " is available", "the new name is available");

        // Skin tones are listed from SkinTone.One, hair colours from the first one.
        Do($"click {Creation}SkinToneContainer/{Node<Node>(Creation + "SkinToneContainer").GetChild(2).Name}");
        // Child 4 of the hair colours is (HairColor)4, the colour checked on the hair base sprite.
        Do($"click {Creation}HairColorContainer/{Node<Node>(Creation + "HairColorContainer").GetChild(4).Name}");
        Do($"click {Creation}FaceStyleIncrement");
        Do($"click {Creation}CreateButton");
        yield return Until(() => CharacterButton(created) != null && !Shown("SceneController"), "the new character is listed");

        var display = CharacterButton(created).GetNode("PlayerSpriteDisplay");
        Assert.Equal(PlayerDisplayHandler.GetSkinTone(SkinTone.Three), display.GetNode<Sprite2D>("HeadSprite").SelfModulate, "the chosen skin tone");
        Assert.Equal(PlayerDisplayHandler.GetHairBaseColor((HairColor)4), display.GetNode<Sprite2D>("HairBaseSprite").SelfModulate, "the chosen hair colour");
        Assert.Equal("Mage - Level 1", CharacterButton(created).GetNode<Label>("CharacterSummaryLabel").Text);
    }

    [Test]
    public IEnumerator TestDeleteCharacter()
    {
        var name = NewName("Doomed");
        var email = NewName("deleter") + "@test.example";
        yield return Register(email);
        yield return SignIn(email);
        yield return CreateCharacter(name);

        // Only the exact name deletes; another name is ignored.
        Do("click CharacterSelectionScreen/DeleteCharacterButton");
        // The lowercased name is typed, which is not the exact name where the name has capitals.
        Do($"type CharacterSelectionScreen/DeleteCharacterNameInput {name.ToLowerInvariant()}");
        Do("click CharacterSelectionScreen/ConfirmDeleteCharacterButton");
        // Nothing changes on a refused deletion, so a fixed wait is used instead of a condition.
        yield return Wait(0.5);
        Assert.IsNotNull(CharacterButton(name), "a name that does not match deletes nothing");

        // Backing out and opening the deletion again starts a new attempt for the exact name.
        Do("click CharacterSelectionScreen/DeleteCharacterBackButton");
        Do("click CharacterSelectionScreen/DeleteCharacterButton");
        Do($"type CharacterSelectionScreen/DeleteCharacterNameInput {name}");
        Do("click CharacterSelectionScreen/ConfirmDeleteCharacterButton");
        yield return Until(() => CharacterButton(name) == null, $"{name} leaves the list");
        Assert.IsTrue(Shown("CharacterSelectionScreen/SelectCharacterContainer"), "the selection shows again");
        Assert.IsTrue(Node<Button>("CharacterSelectionScreen/DeleteCharacterButton").Disabled, "no character is left to delete");
    }

    [Test]
    public IEnumerator TestSessionExpiry()
    {
        var email = NewName("expiry") + "@test.example";
        yield return Register(email);
        yield return SignIn(email);
        Do("click CharacterSelectionScreen/CreateCharacterButton");
        yield return Until(() => Node<CharacterCreationScreen>("CharacterCreationScreen") != null && !Shown("SceneController"), "the character creation shows");

        // The API no longer knows the session (as after its token's lifetime): the next signed-in
        // request gets a 401.
        Global.AuthorizationToken = "expired";
        Do($"type {Creation}NameInput {NewName("Late")}");
        Do($"click {Creation}VerifyNameButton");
        // The 401 takes the client back to the main menu, so both the menu node and its sign-in
        // button are awaited.
        yield return Until(() => Node<MainMenu>("MainMenu") != null && Shown(Menu + "SignInButton"), "the main menu is back");
        Assert.Equal("Your session has expired, please sign in again.", Text("MainMenu/ClientVerificationMessage"));
    }

    [Test]
    public IEnumerator TestFailedConnectionInfoReenablesSelection()
    {
        var name = NewName("Stays");
        var email = NewName("noserver") + "@test.example";
        yield return Register(email);
        yield return SignIn(email);
        yield return CreateCharacter(name);

        // A token that the API can't route: the connection info fails with a status other than 401.
        Global.AuthorizationToken = "no/such";
        Do($"click CharacterSelectionScreen/GridContainer/{CharacterButton(name).Name}");
        // Checked before any yield: the screen locks at the click itself, before the request
        // returns.
        Assert.IsTrue(Node<Button>("CharacterSelectionScreen/SelectCharacterBackButton").Disabled, "selecting locks the screen");
        yield return Until(() => !Node<Button>("CharacterSelectionScreen/SelectCharacterBackButton").Disabled, "the failed selection unlocks the screen");
        Assert.IsFalse(((Button)CharacterButton(name)).Disabled, "the character can be selected again");
    }
}
