// Stand-in for the Godot engine: the host program, started as Godot is:
//   dotnet run --project stubs/Godot -- --path <project folder> [res://scene.tscn] [--run-tests <Tests.dll> [--only <Class,...>]]
// It reads project.godot, loads the game assembly that the project names (built into
// .godot/mono/temp/bin/Debug), adds the autoloads under /root in order, changes to the main
// scene and runs frames (about 60 a second) until the game quits or stdin ends. The user's
// input and the screen are the stdin commands below, one a line:
//   tree [path]                 the nodes under a path (default /root): name, class, hidden or not,
//                               the text of labels, buttons, line edits and rich text, and where
//                               bodies (players, enemies, drops) and scenes in the world (other
//                               players) are
//   click <path> [right|double] a mouse click on a control, or on an object in the world
//   type <path> <text>          types text into a line edit
//   submit <path>               presses Enter in a line edit
//   press <action> / release <action>   holds or lets go of an input action
//   key <Key>                   presses and releases a key (A, Escape, Key1, ...)
//   drag <from> <to>            drags from one control and drops on another
//   wait <seconds>              lets the game run
//   quit                        closes the window
// Paths are absolute (/root/MainMenu/SignInMenu) or relative to /root; a path in double quotes
// may hold spaces. Commands take effect in the order given.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Godot;

public static class Host
{
    private static readonly BlockingCollection<string> _commands = new();

    public static int Main(string[] args)
    {
        var projectPath = ".";
        string scene = null;
        string tests = null;
        string only = null;
        for (var i = 0; i < args.Length; i++)
        {
            if (args[i] == "--path") projectPath = args[++i];
            else if (args[i] == "--run-tests") tests = args[++i];
            else if (args[i] == "--only") only = args[++i];
            else if (args[i].StartsWith("res://")) scene = args[i];
        }

        var tree = Start(projectPath, tests, only);
        if (tree == null) return 1;

        var settings = ReadProjectSettings(Path.Combine(projectPath, "project.godot"));
        tree.ChangeSceneNow(scene ?? settings.GetValueOrDefault("application/run/main_scene"));

        // A test run is driven by the tests, not by stdin.
        if (tests == null)
        {
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) _commands.Add(line);
                _commands.CompleteAdding();
            }) { IsBackground = true }.Start();
        }

        return Run(tree);
    }

    /// <summary>Reads the project, loads the game and adds the autoloads; returns the tree.</summary>
    public static SceneTree Start(string projectPath, string testAssembly = null, string only = null)
    {
        var settings = ReadProjectSettings(Path.Combine(projectPath, "project.godot"));
        var name = settings.GetValueOrDefault("application/config/name") ?? "Godot";
        ProjectSettings.ProjectPath = Path.GetFullPath(projectPath);
        ProjectSettings.UserPath = Environment.GetEnvironmentVariable("GODOT_USER_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "godot", "app_userdata", name);
        Directory.CreateDirectory(ProjectSettings.UserPath);

        var assemblyName = settings.GetValueOrDefault("dotnet/project/assembly_name") ?? name;
        var assemblyFile = Path.Combine(ProjectSettings.ProjectPath, ".godot", "mono", "temp", "bin", "Debug", assemblyName + ".dll");
        if (!File.Exists(assemblyFile))
        {
            Console.Error.WriteLine($"The game assembly {assemblyFile} is missing: build the project first (dotnet build).");
            return null;
        }

        var game = Assembly.LoadFrom(assemblyFile);
        var testsLoaded = testAssembly != null ? Assembly.LoadFrom(Path.GetFullPath(testAssembly)) : null;

        var tree = new SceneTree();
        foreach (var (autoload, path) in settings.Where(s => s.Key.StartsWith("autoload/")).Select(s => (s.Key[9..], s.Value.TrimStart('*'))))
        {
            var node = path.EndsWith(".cs")
                ? (Node)Activator.CreateInstance(game.GetType(Path.GetFileNameWithoutExtension(path), true)!, true)!
                : SceneBuilder.Instantiate(path, null);
            node.Name = autoload;
            tree.Root.AddChild(node);
        }

        if (testsLoaded != null) tree.Root.AddChild(MakeTestRunner(game, testsLoaded, only?.Split(',')));

        return tree;
    }

    /// <summary>Runs frames until the game quits or the commands end; returns the exit code.</summary>
    public static int Run(SceneTree tree)
    {
        var clock = Stopwatch.StartNew();
        var last = clock.Elapsed.TotalSeconds;
        double waitUntil = 0;

        while (tree.ExitCode == null)
        {
            var now = clock.Elapsed.TotalSeconds;
            if (now >= waitUntil)
            {
                while (_commands.TryTake(out var command))
                {
                    waitUntil = Execute(tree, command, now);
                    Console.Out.Flush();
                    if (waitUntil > now || tree.ExitCode != null) break;
                }

                if (_commands.IsCompleted && now >= waitUntil) break;
            }

            tree.Iterate(now - last);
            last = now;

            var sleep = SceneTree.PhysicsDelta - (clock.Elapsed.TotalSeconds - now);
            if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
        }

        Console.Out.Flush();
        return tree.ExitCode ?? 0;
    }

    /// <summary>Runs a command at once, as if the user had typed it (wait excepted); a failure throws.</summary>
    internal static void Command(string line) => Execute(SceneTree.Current, line, 0, true);

    /// <summary>Runs one command; returns the time until which the next command waits.</summary>
    private static double Execute(SceneTree tree, string line, double now, bool rethrow = false)
    {
        var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return now;
        // A path in double quotes may hold spaces (a node named "Move Left").
        var open = line.IndexOf('"');
        var close = open < 0 ? -1 : line.IndexOf('"', open + 1);
        if (parts.Length > 1 && parts[1].StartsWith('"') && close > open)
        {
            var rest = line[(close + 1)..].Trim();
            parts = rest.Length > 0 ? [parts[0], line[(open + 1)..close], rest] : [parts[0], line[(open + 1)..close]];
        }

        try
        {
            // Commands take effect in the order given: the input that earlier ones queued for the
            // next frame is handled before a command that acts at once.
            if (parts[0] is not ("press" or "release" or "key")) tree.FlushInput();
            switch (parts[0])
            {
                case "tree":
                    PrintTree(Find(tree, parts.Length > 1 ? parts[1] : "/root"));
                    break;
                case "click":
                    var clicked = Shown(Find(tree, parts[1]));
                    Click(tree, clicked, parts.Length > 2 ? parts[2] : null);
                    // A click in the world lands a moment later (see Click); the next command waits for it.
                    if (clicked is Node2D) return now + 0.25;
                    break;
                case "type":
                    var typed = parts.Length > 2 ? parts[2] : string.Empty;
                    if (Shown(Find(tree, parts[1])) is Range range) range.SetValueTyped(double.Parse(typed, System.Globalization.CultureInfo.InvariantCulture));
                    else ((LineEdit)Find(tree, parts[1])).InsertTextTyped(typed);
                    break;
                case "submit":
                    ((LineEdit)Shown(Find(tree, parts[1]))).Submit();
                    break;
                case "press":
                case "release":
                    tree.PushInput(ActionEvent(parts[1], parts[0] == "press"));
                    break;
                case "key":
                    var key = ParseKey(parts[1]);
                    tree.PushInput(new InputEventKey { Keycode = key, Pressed = true });
                    tree.PushInput(new InputEventKey { Keycode = key, Pressed = false });
                    break;
                case "drag":
                    Drag(Shown(Find(tree, parts[1])), Shown(Find(tree, parts[2])));
                    break;
                case "wait":
                    return now + double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                case "quit":
                    foreach (var node in tree.Nodes()) node._Notification((int)Node.NotificationWMCloseRequest);
                    if (ReadProjectSettings(Path.Combine(ProjectSettings.ProjectPath, "project.godot"))
                            .GetValueOrDefault("application/config/auto_accept_quit") != "false")
                        tree.Quit();
                    break;
                default:
                    Console.WriteLine($"unknown command: {parts[0]}");
                    break;
            }
        }
        catch (Exception exception) when (!rethrow)
        {
            Console.WriteLine($"{parts[0]} failed: {exception.Message}");
        }

        return now;
    }

    private static Node Find(SceneTree tree, string path)
    {
        var node = tree.Root.GetNodeOrNull(path.StartsWith('/') ? path : "/root/" + path);
        return node ?? throw new ArgumentException($"no node at {path}");
    }

    /// <summary>A node the user can reach: it and every node above it shown.</summary>
    private static Node Shown(Node node)
    {
        for (var current = node; current != null; current = current.GetParent())
            if (current is CanvasItem { Visible: false } or CanvasLayer { Visible: false })
                throw new ArgumentException($"{node.Name} is not shown ({current.Name} is hidden)");

        return node;
    }

    private static void PrintTree(Node node, int depth = 0)
    {
        var line = new StringBuilder(new string(' ', depth * 2)).Append(node.Name).Append(" (").Append(node.GetType().Name).Append(')');
        if (node is CanvasItem { Visible: false } or CanvasLayer { Visible: false }) line.Append(" [hidden]");
        if (node is Node2D body && (body is PhysicsBody2D || body.IsSceneRoot)) line.Append(FormattableString.Invariant($" at ({body.GlobalPosition.X:0}, {body.GlobalPosition.Y:0})"));
        var text = node switch
        {
            Label label => label.Text,
            Button button => button.Text,
            LineEdit lineEdit => lineEdit.Text,
            RichTextLabel richText => richText.Text,
            _ => null,
        };
        if (!string.IsNullOrEmpty(text)) line.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
        Console.WriteLine(line);

        foreach (var child in node.Children) PrintTree(child, depth + 1);
    }

    private static void Click(SceneTree tree, Node node, string how)
    {
        var button = how == "right" ? MouseButton.Right : MouseButton.Left;
        var position = node is Control target ? target.GetGlobalRect().Position + target.Size / 2 : (node as Node2D)?.GlobalPosition ?? Vector2.Zero;
        tree.Root.MousePosition = position;

        var press = new InputEventMouseButton { ButtonIndex = button, Pressed = true, DoubleClick = how == "double", Position = position };
        var release = new InputEventMouseButton { ButtonIndex = button, Pressed = false, Position = position };
        switch (node)
        {
            case Control control:
                control.ReceiveClick(press, release);
                break;
            case Node2D:
                // The mouse rests on the object a moment before the button goes down, as a user's does.
                tree.CreateTimer(0.2).Timeout += () =>
                {
                    tree.PushInput(press);
                    tree.PushInput(release);
                };
                break;
            default:
                throw new ArgumentException($"{node.Name} is not a control or an object in the world");
        }
    }

    private static void Drag(Node from, Node to)
    {
        var source = (Control)from;
        var target = (Control)to;
        var data = source._GetDragData(source.Size / 2);
        if (data.Obj == null)
        {
            Console.WriteLine($"drag: {source.Name} gives nothing to drag");
            return;
        }

        if (!target._CanDropData(target.Size / 2, data))
        {
            Console.WriteLine($"drag: {target.Name} does not take the drop");
            return;
        }

        target._DropData(target.Size / 2, data);
    }

    private static InputEvent ActionEvent(string action, bool pressed)
    {
        var bound = InputMap.ActionGetEvents(action).OfType<InputEventKey>().FirstOrDefault();
        return bound != null
            ? new InputEventKey { Keycode = bound.Keycode, Pressed = pressed }
            : new InputEventAction { Action = action, ActionPressed = pressed };
    }

    private static Key ParseKey(string name)
    {
        if (name.Length == 1 && char.IsLetterOrDigit(name[0])) return (Key)char.ToUpperInvariant(name[0]);
        return Enum.Parse<Key>(name, true);
    }

    /// <summary>A TestRunner with one node of each class that has [Test] methods, from the game and the tests (or only those named).</summary>
    private static Node MakeTestRunner(Assembly game, Assembly tests, string[] only)
    {
        var runner = (Node)Activator.CreateInstance(game.GetType("TestRunner", true)!, true)!;
        runner.Name = "TestRunner";
        var testAttribute = game.GetType("Test", true)!;
        foreach (var type in new[] { game, tests }.SelectMany(a => a.GetTypes())
                     .Where(t => typeof(Node).IsAssignableFrom(t) && !t.IsAbstract && t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.IsDefined(testAttribute)))
                     .Where(t => only == null || only.Contains(t.Name))
                     .OrderBy(t => t.Name))
        {
            var test = (Node)Activator.CreateInstance(type, true)!;
            test.Name = type.Name;
            runner.AddChild(test);
        }

        return runner;
    }

    /// <summary>Reads project.godot: "section/key" to the value, quotes removed.</summary>
    private static Dictionary<string, string> ReadProjectSettings(string file)
    {
        var settings = new Dictionary<string, string>();
        if (!File.Exists(file)) return settings;

        var section = string.Empty;
        foreach (var raw in File.ReadAllLines(file))
        {
            var line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(';')) continue;
            if (line.StartsWith('[') && line.EndsWith(']'))
            {
                section = line[1..^1];
                continue;
            }

            var equals = line.IndexOf('=');
            if (equals < 0) continue;
            settings[section + "/" + line[..equals].Trim()] = line[(equals + 1)..].Trim().Trim('"');
        }

        return settings;
    }
}
