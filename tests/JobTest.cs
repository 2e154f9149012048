using System;
using System.Collections;
using System.Linq;
using Godot;

/// <summary>
/// What the job tests share: they drive the program as its user does, with the host's commands
/// (click, type, press, ...), from the main menu that the program starts at, and wait for what the
/// screen shows. The account API and game server stand-ins run beside them (tests/run).
/// </summary>
public abstract partial class JobTest : Node
{
    public const string Password = "password123";
    /// <summary>The account that tests/run starts the game server stand-in with as an admin.</summary>
    protected const string AdminEmail = "admin@test.example";

    private static int _unique = Environment.ProcessId % 1000 * 1000;

    /// <summary>A name no earlier test used, letters and digits only.</summary>
    protected static string NewName(string prefix) => $"{prefix}{++_unique}";

    protected static void Do(string command) => Host.Command(command);

    protected T Node<T>(string path) where T : class => GetNodeOrNull<T>(path.StartsWith('/') ? path : "/root/" + path);

    protected string Text(string path) => Node<Node>(path) switch
    {
        Label label => label.Text,
        Button button => button.Text,
        LineEdit lineEdit => lineEdit.Text,
        RichTextLabel richText => richText.Text,
        null => throw new Exception($"no node at {path}"),
        var other => throw new Exception($"{path} is a {other.GetType().Name}, which has no text"),
    };

    protected bool Shown(string path)
    {
        for (Node node = Node<Node>(path); node != null; node = node.GetParent())
            if (node is CanvasItem { Visible: false } or CanvasLayer { Visible: false }) return false;

        return Node<Node>(path) != null;
    }

    protected static IEnumerator Wait(double seconds)
    {
        var until = Time.GetTicksMsec() + (ulong)(seconds * 1000);
        while (Time.GetTicksMsec() < until) yield return null;
    }

    protected static IEnumerator Until(Func<bool> condition, string what, double timeout = 15)
    {
        var until = Time.GetTicksMsec() + (ulong)(timeout * 1000);
        while (!condition())
        {
            if (Time.GetTicksMsec() > until) throw new Exception($"timed out waiting until {what}");
            yield return null;
        }
    }

    /// <summary>Back to the main menu's sign-in, leaving the game world or the account screens as a user would.</summary>
    protected IEnumerator ToSignIn()
    {
        if (Node<GameWorld>("GameWorld") != null)
        {
            // A press closes whatever panels are open, else shows the confirmation. The game handles
            // it at the next frame, before the check that decides on another press.
            yield return Until(() =>
            {
                if (Shown("GameWorld/UserInterface/ExitGameConfirmation")) return true;
                Do("press exit");
                Do("release exit");
                return false;
            }, "the exit confirmation shows");
            Do("click GameWorld/UserInterface/ExitGameConfirmation/MenuButton");
            yield return Until(() => Node<MainMenu>("MainMenu") != null, "the game is left for the main menu");
        }

        if (Node<CharacterSelectionScreen>("CharacterSelectionScreen") != null) Do("click CharacterSelectionScreen/SelectCharacterBackButton");
        if (Node<CharacterCreationScreen>("CharacterCreationScreen") != null) Do("click CharacterCreationScreen/ExitTab");
        yield return Until(() => Shown("MainMenu/SignInMenu/SignInButton") && !Shown("SceneController"), "the sign-in menu shows");
    }

    /// <summary>
    ///     Registers a new account through the registration menu; returns to the sign-in menu. An account that may
    ///     already exist is refused with the menu's message and left with its back button.
    /// </summary>
    protected IEnumerator Register(string email, bool mayExist = false)
    {
        yield return ToSignIn();
        Do("click MainMenu/SignInMenu/RegistrationButton");
        Do($"type MainMenu/RegistrationMenu/EmailInput {email}");
        Do($"type MainMenu/RegistrationMenu/PasswordInput {Password}");
        Do($"type MainMenu/RegistrationMenu/PasswordConfirmationInput {Password}");
        Do("click MainMenu/RegistrationMenu/TermsOfServiceAcknowledgement");
        Do("click MainMenu/RegistrationMenu/CreateAccountButton");
        yield return Until(() => Shown("MainMenu/SignInMenu/SignInButton") || mayExist && Text("MainMenu/RegistrationMenu/Message").StartsWith("Something went wrong"), "registration returns to the sign-in menu");
        if (!Shown("MainMenu/SignInMenu/SignInButton")) Do("click MainMenu/RegistrationMenu/BackButton");
    }

    /// <summary>The admin account (registered by the first test that needs it) in the world with one of its characters.</summary>
    protected IEnumerator AdminInWorld()
    {
        yield return Register(AdminEmail, mayExist: true);
        yield return SignIn(AdminEmail);
        var name = Node<Node>("CharacterSelectionScreen/GridContainer").GetChildren()
            .Select(button => button.GetNodeOrNull<Label>("CharacterNameLabel")?.Text).FirstOrDefault(text => !string.IsNullOrEmpty(text));
        if (name == null)
        {
            name = NewName("Admin");
            yield return CreateCharacter(name);
        }

        yield return EnterWorld(name);
    }

    protected IEnumerator SignIn(string email)
    {
        Node<LineEdit>("MainMenu/SignInMenu/EmailInput").Clear();
        Node<LineEdit>("MainMenu/SignInMenu/PasswordInput").Clear();
        Do($"type MainMenu/SignInMenu/EmailInput {email}");
        Do($"type MainMenu/SignInMenu/PasswordInput {Password}");
        Do("click MainMenu/SignInMenu/SignInButton");
        yield return Until(() => Node<CharacterSelectionScreen>("CharacterSelectionScreen") != null && !Shown("SceneController"), "the character selection shows");
    }

    /// <summary>Creates a character from the selection screen; back on it, returns its id.</summary>
    protected IEnumerator CreateCharacter(string name)
    {
        Do("click CharacterSelectionScreen/CreateCharacterButton");
        yield return Until(() => Node<CharacterCreationScreen>("CharacterCreationScreen") != null && !Shown("SceneController"), "the character creation shows");
        Do($"type CharacterCreationScreen/NameInput {name}");
        Do("click CharacterCreationScreen/CreateButton");
        yield return Until(() => CharacterButton(name) != null && !Shown("SceneController"), $"{name} is listed for selection");
    }

    /// <summary>The selection screen's button of a character.</summary>
    protected Node CharacterButton(string name) =>
        Node<Node>("CharacterSelectionScreen/GridContainer")?.GetChildren()
            .FirstOrDefault(button => button.GetNodeOrNull<Label>("CharacterNameLabel")?.Text == name);

    /// <summary>Selects a character and waits until the world shows it.</summary>
    protected IEnumerator EnterWorld(string name)
    {
        Do($"click CharacterSelectionScreen/GridContainer/{CharacterButton(name).Name}");
        yield return Until(() => Node<Player>("GameWorld/Player")?.PlayerName == name && !Shown("SceneController"), $"{name} is in the world", 20);
    }

    /// <summary>A new account with a new character, in the world.</summary>
    protected IEnumerator NewPlayerInWorld(string name)
    {
        var email = $"{name.ToLowerInvariant()}@test.example";
        yield return Register(email);
        yield return SignIn(email);
        yield return CreateCharacter(name);
        yield return EnterWorld(name);
    }
}

public static class NodeExtensions
{
    /// <summary>The first node of a type under a node, depth first.</summary>
    public static T FindChild<T>(this Node node) where T : class
    {
        foreach (var child in node.GetChildren())
        {
            if (child is T found) return found;
            if (child.FindChild<T>() is { } deeper) return deeper;
        }

        return null;
    }
}
