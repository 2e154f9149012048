/*
 * Starts a second copy of the program with its own temporary user data and collects its stdout and
 * stderr together into one locked buffer from background read events. Commands go to the copy's
 * stdin without waiting. WaitFor polls that buffer once per frame, and Look marks the end of a
 * tree printout with a deliberately unknown command so the printout can be cut out. EnterWorld
 * chains these steps through registration, sign-in, character creation and selection, and Dispose
 * kills the copy and deletes its directory.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Godot;

/// <summary>
/// Another player: a second run of the program, with its own user data, driven through its stdin
/// commands as its user would drive it. Its screen is what `tree` prints.
/// </summary>
public sealed class OtherClient : IDisposable
{
    private readonly Process _process;
    private readonly StringBuilder _output = new();
    private readonly string _userData = Path.Combine(Path.GetTempPath(), "other-client-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Counts Look calls so each end marker is unique and an earlier marker cannot end a later
    /// wait.
    /// </summary>
    private int _marks;

    public OtherClient()
    {
        Directory.CreateDirectory(_userData);
        var project = ProjectSettings.GlobalizePath("res://");
        var start = new ProcessStartInfo("dotnet", [Path.Combine(project, "stubs/Godot/bin/Debug/net10.0/Godot.dll"), "--path", project])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["GODOT_USER_DATA"] = _userData;
        _process = Process.Start(start)!;
        // These handlers run on other threads, hence the lock; a null Data at end of stream
        // appends an empty line.
        _process.OutputDataReceived += (_, line) => { lock (_output) _output.AppendLine(line.Data); };
        _process.ErrorDataReceived += (_, line) => { lock (_output) _output.AppendLine(line.Data); };
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
    }

    public string Output
    {
        // Returns a copy taken under the lock, so callers see a consistent snapshot.
        get { lock (_output) return _output.ToString(); }
    }

    public void Do(string command) => _process.StandardInput.WriteLine(command);

    /// <summary>Waits until the program has printed the text.</summary>
    public IEnumerator WaitFor(string text, double timeout = 20)
    {
        // The default of 20 seconds becomes a deadline 20000 ms ahead.
        var until = Time.GetTicksMsec() + (ulong)(timeout * 1000);
        while (!Output.Contains(text))
        {
            // The message carries at most the last 3000 characters of output.
            if (Time.GetTicksMsec() > until) throw new Exception($"the other client never showed \"{text}\"; it showed:\n{Output[^Math.Min(Output.Length, 3000)..]}");
            yield return null;
        }
    }

    /// <summary>Prints a tree and waits for it; Screen then holds what it printed.</summary>
    public IEnumerator Look(string path)
    {
        // The copy answers an unknown command with this text, so sending it right after tree marks
        // where the printout ends; the third Look, for example, waits for "unknown command:
        // mark3".
        var mark = $"unknown command: mark{++_marks}";
        var before = Output.Length;
        Do($"tree {path}");
        Do($"mark{_marks}");
        yield return WaitFor(mark);
        var output = Output;
        // Screen is the text between the old end of output and the marker, searched only from that
        // old end.
        Screen = output[before..output.IndexOf(mark, before, StringComparison.Ordinal)];
    }

    public string Screen { get; private set; } = string.Empty;

    /// <summary>Registers, signs in, creates a character and enters the world with it.</summary>
    public IEnumerator EnterWorld(string name)
    {
        var email = $"{name.ToLowerInvariant()}@test.example";
        // Waiting for this printout shows the copy is up and answering commands before the
        // registration clicks are sent.
        yield return Look("MainMenu/SignInMenu");
        Do("wait 2");
        Do("click MainMenu/SignInMenu/RegistrationButton");
        Do($"type MainMenu/RegistrationMenu/EmailInput {email}");
        Do($"type MainMenu/RegistrationMenu/PasswordInput {JobTest.Password}");
        Do($"type MainMenu/RegistrationMenu/PasswordConfirmationInput {JobTest.Password}");
        Do("click MainMenu/RegistrationMenu/TermsOfServiceAcknowledgement");
        Do("click MainMenu/RegistrationMenu/CreateAccountButton");
        Do("wait 2");
        Do($"type MainMenu/SignInMenu/PasswordInput {JobTest.Password}");
        Do("click MainMenu/SignInMenu/SignInButton");
        Do("wait 3");
        Do("click CharacterSelectionScreen/CreateCharacterButton");
        Do("wait 3");
        Do($"type CharacterCreationScreen/NameInput {name}");
        Do("click CharacterCreationScreen/CreateButton");
        Do("wait 4");
        yield return Look("CharacterSelectionScreen/GridContainer");
        // Takes the first trimmed line ending in "(CharacterSelection)" and uses the word before
        // its first space as the node name; it throws if there is no such line.
        var button = Screen.Split('\n').Select(line => line.Trim()).FirstOrDefault(line => line.EndsWith("(CharacterSelection)"))?.Split(' ')[0]
                     ?? throw new Exception($"the other client lists no character:\n{Output}");
        Do($"click CharacterSelectionScreen/GridContainer/{button}");
        Do("wait 6");
        yield return Look("GameWorld/Player/Sprite/Display/PlayerName");
        if (!Screen.Contains(name)) throw new Exception($"the other client did not enter the world:\n{Output}");
    }

    public void Dispose()
    {
        // Removes the copy and its child processes before the directory is deleted with everything
        // in it.
        if (!_process.HasExited) _process.Kill(true);
        _process.Dispose();
        Directory.Delete(_userData, true);
    }
}
