/*
 * Tests that the start and the main menu work by driving the running program with JobTest
 * commands, checking the saved settings file and what Settings loads from it, and starting further
 * copies of the program whose printed output is searched. RunProgram is shared by both
 * process-based tests: it launches a copy with a chosen user-data directory, feeds it commands and
 * leaves the copy's stdout in _output for the test to read after the yield.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Godot;

/// <summary>
/// The program's start and the main menu's own jobs: the development data check and the audio
/// buses, the settings menu saved to user://settings.cfg and applied at the next start, the
/// website and community links, and closing the window.
/// </summary>
public sealed partial class MenuTests : JobTest
{
    /// <summary>
    /// Path prefixes joined directly with node names, so each must keep its trailing slash.
    /// </summary>
    private const string Audio = "MainMenu/SettingsMenu/Audio/";
    private const string Graphics = "MainMenu/SettingsMenu/Graphics/";

    /// <summary>
    /// Set only by RunProgram, and only after the child has exited with code 0.
    /// </summary>
    private string _output;

    [Test]
    public void TestStartChecksDataAndSetsUpAudio()
    {
        Assert.IsTrue(ContentValidator.ValidateData(), "the development data check fails");
        // Godot gives -1 for a missing bus and 0 to the master bus, so requiring more than 0
        // rejects both.
        foreach (var bus in new[] { General.BackgroundMusicBusName, General.AmbientSoundsBusName, General.SoundEffectsBusName })
            Assert.IsTrue(AudioServer.GetBusIndex(bus) > 0, $"no {bus} bus");
    }

    [Test]
    public void TestCharacterPitchIsLoadedWhereSaved()
    {
        Settings.SaveCharacterPitch(1.15);
        Assert.Equal(1.15, Settings.LoadSettings().CharacterPitch);
        // Puts the default back because later tests and starts read the same saved settings.
        Settings.SaveCharacterPitch(Settings.DefaultPitchScale);
    }

    [Test]
    public IEnumerator TestSettingsSavedAndRestored()
    {
        yield return ToSignIn();
        Do("click MainMenu/SignInMenu/SettingsButton");
        // Read before the click because clicking toggles it, so the loaded value must be the
        // opposite.
        var muted = Node<CheckBox>(Audio + "MusicMuteButton").ButtonPressed;
        Do($"type {Audio}MusicVolumeSlider -12");
        Do($"click {Audio}MusicMuteButton");
        Do($"click {Graphics}XsmallResolutionButton");
        Do($"click {Graphics}FullscreenButton");
        Do($"click {Graphics}VSyncDisabledButton");
        Do($"type {Graphics}MaxFpsSlider 90");
        Do($"click {Graphics}LargeCursorSizeButton");
        Do($"click {Graphics}ShowEnemyNamesButton");
        Do($"type {Graphics}CameraSmoothingSlider 4");

        // Reads the file itself rather than going through Settings, so the section and key names
        // on disk are checked too.
        var saved = new ConfigFile();
        Assert.Equal(Error.Ok, saved.Load("user://settings.cfg"));
        Assert.Equal(-12.0, saved.GetValue("audio", Settings.BackgroundMusicVolumeKey).As<double>());
        Assert.Equal(4f, saved.GetValue("graphics", Settings.CameraSmoothingKey).As<float>());
        Assert.IsTrue(saved.GetValue("graphics", Settings.EnemyNamesVisibleKey).As<bool>(), "the enemy names setting is not saved");

        // What the next start applies.
        var loaded = Settings.LoadSettings();
        Assert.Equal(!muted, loaded.MusicMuted);
        Assert.Equal(Settings.XSmallResolution, loaded.Resolution);
        Assert.IsTrue(loaded.IsFullscreen);
        Assert.Equal(DisplayServer.VSyncMode.Disabled, loaded.VSyncMode);
        Assert.Equal(90, loaded.MaxFps);
        Assert.Equal(Settings.MouseCursorSize.Large, loaded.MouseCursorSize);

        // The program started again with these settings shows them.
        yield return RunProgram(ProjectSettings.GlobalizePath("user://"), $"tree {Graphics}MaxFpsValueLabel", "quit");
        Assert.IsTrue(_output.Contains("MaxFpsValueLabel (Label) \"90\""), "the next start shows another frame cap:\n" + _output);

        // These clicks move resolution, window mode and the enemy-names button off the values
        // tested above before the back button is checked.
        Do($"click {Graphics}SmallResolutionButton");
        Do($"click {Graphics}WindowedButton");
        Do($"click {Graphics}ShowEnemyNamesButton");
        Do("click MainMenu/SettingsMenu/BackButton");
        Assert.IsTrue(Shown("MainMenu/SignInMenu/SignInButton"), "back returns to the sign-in menu");
    }

    [Test]
    public IEnumerator TestLinksAndQuit()
    {
        // A new empty directory per run, so this copy starts with no saved settings; "N" gives the
        // Guid as 32 hex digits without dashes.
        var userData = Path.Combine(Path.GetTempPath(), "menu-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(userData);
        yield return RunProgram(userData, "tree MainMenu/SignInMenu", "click MainMenu/WebsiteIcon", "click MainMenu/CommunityServerIcon", "quit");
        Directory.Delete(userData, true);

        // The newline makes sure the printed line ends right after the node's type.
        Assert.IsTrue(_output.Contains("SignInMenu (SignInMenu)\n"), "the start shows no sign-in menu:\n" + _output);
        // The links are checked through the lines the child prints for each shell-open call.
        Assert.IsTrue(_output.Contains("OS.ShellOpen: https://www.game.example"), "no website link:\n" + _output);
        Assert.IsTrue(_output.Contains("OS.ShellOpen: https://community.example/invite"), "no community link:\n" + _output);
    }

    /// <summary>
    /// Runs the program again with its own user data, gives it the commands and waits until it
    /// quits by itself (its stdin stays open); the output is then in _output.
    /// </summary>
    private IEnumerator RunProgram(string userData, params string[] commands)
    {
        var project = ProjectSettings.GlobalizePath("res://");
        var start = new ProcessStartInfo("dotnet", [Path.Combine(project, "stubs/Godot/bin/Debug/net10.0/Godot.dll"), "--path", project])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["GODOT_USER_DATA"] = userData;
        using var process = Process.Start(start)!;
        // Reading starts before any command is written so the child cannot stall on a full stdout
        // pipe.
        var output = process.StandardOutput.ReadToEndAsync();
        process.StandardInput.WriteLine("wait 1");
        foreach (var command in commands) process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();

        // Deadline of 20000 ms in engine ticks; the loop yields a frame per check so the test
        // runner keeps going.
        var until = Time.GetTicksMsec() + 20000;
        while (!process.HasExited)
        {
            if (Time.GetTicksMsec() > until)
            {
                // Kills the whole process tree so no child of the copy outlives the test.
                process.Kill(true);
                throw new Exception("the program did not quit");
            }

            yield return null;
        }

        Assert.Equal(0, process.ExitCode, "the program's exit code");
        // The process has exited, so the pending read reaches end of stream and Result returns the
        // whole output.
        _output = output.Result;
    }
}
