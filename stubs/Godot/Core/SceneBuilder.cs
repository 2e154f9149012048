// Stand-in for the Godot engine: what stands in place of scene files, which are not written. A
// scene's root is made from the asked type, or from the class named like the file
// (character_selection_screen.tscn -> CharacterSelectionScreen) where that class fits, else a plain
// node; it is named after its class. Each [Export] member of a node type gets a new child of that
// type, named after the member (_signInMenu -> SignInMenu), and so on down; a member refers instead
// to a node of one of the game's classes of its type and name already made in the scene, and a
// member of one of the game's own types to an ancestor of that type. Resource exports, and the art of the engine's nodes made here
// (their textures, sprite frames, shapes and sound streams), get blank placeholders. Handlers named by Godot's
// convention, On<NodeName><Signal>, are connected to that node's signal (the node itself where
// the node name is empty, or its member that has the signal; the member's control that
// SceneContent names for a handler of another name), making the node where the scene has
// none. A class of the game whose
// [Export] member refers to the root's class belongs to that scene too: one is made under the root.
// An exported array of the game's nodes gets one node for each value of the node's exported
// Identifier (else one node), laid out in a row (see Fill). An exported enum member takes the value
// that the node's name names (WeaponSlot: EquipmentSlotType.Weapon); a canvas layer member named
// after one of the game's layer classes carries that class. An exported int Index is the node's
// place among its parent's nodes of its class. The nodes that a scene holds although no code
// names them are listed in SceneContent, as are the members that hold a node of their own where
// the scene has another of their type and name, and what else the scene files set that the code
// cannot tell (values, order, hidden roots, one-shot timers, handlers' controls).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Godot;

internal static class SceneBuilder
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private const int MaxDepth = 12;

    private static readonly Assembly _engine = typeof(Node).Assembly;
    private static readonly ConcurrentDictionary<Type, List<(string Name, Type Type, Action<object, object> Set)>> _exports = new();
    private static (int Assemblies, List<Type> Types) _gameTypes = (0, []);

    /// <summary>Makes the root of the scene at path, of the asked type or the file's class.</summary>
    internal static Node Instantiate(string path, Type requested)
    {
        requested ??= typeof(Node);
        var fileClass = path == null ? null : FindClass(GodotObject.ToPascalCase(System.IO.Path.GetFileNameWithoutExtension(path)));
        var type = fileClass != null && requested.IsAssignableFrom(fileClass) ? fileClass : requested;
        if (type.IsAbstract || !typeof(Node).IsAssignableFrom(type)) type = typeof(Node);

        var root = (Node)Activator.CreateInstance(type, true)!;
        root.IsSceneRoot = true;
        root.Name = type.Name;
        Fill(root, root, [], 0);

        // The nodes that the scene file holds by name (SceneContent.InFile), on along the row of its
        // other nodes, 150 apart.
        var x = root.Children.OfType<Node2D>().Select(n => n.Position.X).DefaultIfEmpty(0).Max();
        foreach (var (className, name) in SceneContent.InFile.GetValueOrDefault(System.IO.Path.GetFileNameWithoutExtension(path ?? string.Empty), []))
        {
            var node = (Node)Activator.CreateInstance(FindClass(className)!, true)!;
            node.Name = name;
            node.SceneOwner = root;
            if (node is Node2D node2D) node2D.Position = new Vector2(x += 150, 0);
            root.AddChild(node);
            Fill(node, root, [root], 1);
        }

        foreach (var member in SceneMembers(type).Where(member => FindInScene(root, member, []) == null))
        {
            var node = (Node)Activator.CreateInstance(member, true)!;
            node.Name = member.Name;
            node.SceneOwner = root;
            root.AddChild(node);
            Fill(node, root, [root], 1);
        }

        return root;
    }

    /// <summary>The game's classes with an [Export] member of the root's class.</summary>
    private static IEnumerable<Type> SceneMembers(Type rootType) =>
        rootType.Assembly == _engine ? [] : GameTypes().Where(t => typeof(Node).IsAssignableFrom(t) && !t.IsAbstract && t != rootType && Exports(t).Any(e => e.Type == rootType));

    /// <summary>
    /// Makes the node that a GetNode&lt;T&gt; of a missing path expects, with any nodes on the way,
    /// or moves there the scene's node of that type and name made for a member elsewhere. An
    /// absolute path is made only below an existing scene, never as a new scene under /root.
    /// </summary>
    internal static Node MakeMissing(Node from, NodePath path, Type type)
    {
        var text = path?.NodePart ?? string.Empty;
        if (text.Length == 0 || type.IsAbstract || !typeof(Node).IsAssignableFrom(type)) return null;

        var current = from;
        var segments = text.Split('/', StringSplitOptions.RemoveEmptyEntries);
        var start = 0;
        if (text.StartsWith('/'))
        {
            var root = (from.Tree ?? SceneTree.Current)?.Root;
            current = root?.Children.FirstOrDefault(c => segments.Length > 2 && c.Name == segments[1]);
            if (current == null || segments[0] != root.Name) return null;
            start = 2;
        }

        var owner = current.IsSceneRoot ? current : current.SceneOwner ?? current;
        for (var i = start; i < segments.Length; i++)
        {
            var segment = segments[i];
            if (segment == ".") continue;
            if (segment == "..")
            {
                current = current.ParentNode;
                if (current == null) return null;
                continue;
            }

            var unique = segment.StartsWith('%');
            var name = unique ? segment[1..] : segment;
            var next = unique ? current.FindUnique(name) : current.Children.FirstOrDefault(c => c.Name == name);
            if (next == null && i == segments.Length - 1 && FindInScene(owner, type, [], name) is { MadeForMember: true } elsewhere)
            {
                // The scene's one node of that type and name, made for another node's member, is
                // where the game looks for it.
                elsewhere.MoveInScene(unique ? owner : current);
                next = elsewhere;
            }
            else if (next == null)
            {
                next = i == segments.Length - 1 ? Make(type, owner) : new Node();
                next.Name = name;
                next.SceneOwner = owner;
                (unique ? owner : current).AddChild(next);
            }

            current = next;
        }

        return type.IsInstanceOfType(current) ? current : null;
    }

    private static Node Make(Type type, Node owner)
    {
        var node = (Node)Activator.CreateInstance(type, true)!;
        Fill(node, owner, [], 0);
        return node;
    }

    private static void Fill(Node node, Node owner, List<Node> ancestors, int depth)
    {
        GiveArt(node);
        if (SceneContent.Groups.TryGetValue(node.GetType().Name, out var group)) node.Groups.Add(group);
        if (SceneContent.Hidden.Contains(node.GetType().Name) && node is CanvasItem item) item.Visible = false;

        // An exported enum member takes the value that the node's name names, less the words the
        // name shares with the enum's or the node's class (WeaponSlot: EquipmentSlotType.Weapon;
        // a DynamicSceneMarker HouseMarker: DynamicSceneIdentifier.House), as the scene sets it.
        foreach (var (_, type, set) in Exports(node.GetType()).Where(e => e.Type.IsEnum))
        {
            var named = string.Concat(Words(node.Name.ToString()).Except(Words(type.Name)).Except(Words(node.GetType().Name)));
            if (named.Length > 0 && Enum.IsDefined(type, named)) set(node, Enum.Parse(type, named));
        }

        var chain = new List<Node>(ancestors) { node };
        var own = new List<Node>();
        var arrays = new List<(string Member, Type Element, Action<object, object> Set)>();

        foreach (var (member, type, set) in Exports(node.GetType()))
        {
            if (typeof(Node).IsAssignableFrom(type))
            {
                if (depth >= MaxDepth) continue;

                var name = GodotObject.ToPascalCase(member.TrimStart('_'));
                var existing = SceneContent.OwnParts.Contains($"{node.GetType().Name}.{member}") ? null
                    : (type.Assembly != _engine ? ancestors.LastOrDefault(type.IsInstanceOfType) : null) ?? FindInScene(owner, type, own, name);
                if (existing != null)
                {
                    set(node, existing);
                    continue;
                }

                if (type.IsAbstract || chain.Any(a => a.GetType() == type)) continue;

                // A canvas layer member named after one of the game's layer classes (a CanvasLayer
                // MinimapLayer) is a layer that carries that class.
                var named = type == typeof(CanvasLayer) ? FindClass(name) : null;
                var child = (Node)Activator.CreateInstance(named != null && type.IsAssignableFrom(named) && !named.IsAbstract ? named : type, true)!;
                child.Name = name;
                child.SceneOwner = owner;
                child.MadeForMember = true;
                if (child is Timer timer) timer.OneShot = SceneContent.OneShot.Contains($"{node.GetType().Name}.{member}");
                // A node that the scene's root names too (GameWorld.Player) stands under the root;
                // one that SceneContent puts inside another member's node stands there.
                var inside = SceneContent.Inside.TryGetValue($"{node.GetType().Name}.{member}", out var holder) ? node.GetType().GetField(holder, Members)?.GetValue(node) as Node : null;
                (inside ?? (Exports(owner.GetType()).Any(e => e.Type == type && GodotObject.ToPascalCase(e.Name.TrimStart('_')) == name) ? owner : node)).AddChild(child);
                own.Add(child);
                set(node, child);
                Fill(child, owner, chain, depth + 1);
            }
            else if (typeof(Resource).IsAssignableFrom(type) && !type.IsAbstract)
            {
                set(node, Activator.CreateInstance(type, true));
            }
            else if (type.IsArray && type.GetElementType() is { } element && typeof(Node).IsAssignableFrom(element) && element.Assembly != _engine && !element.IsAbstract)
            {
                arrays.Add((member, element, set));
            }
            else if (SceneContent.Values.TryGetValue($"{node.ParentNode?.GetType().Name}/{node.GetType().Name}.{member}", out var value))
            {
                set(node, value);
            }
            else if (type == typeof(int) && member.TrimStart('_').Equals("index", StringComparison.OrdinalIgnoreCase) && node.ParentNode is { } parent)
            {
                // A node's index is its place among its parent's nodes of its class (the slots of a bar).
                set(node, parent.Children.Where(c => c.GetType() == node.GetType()).ToList().IndexOf(node));
            }
        }

        // The nodes that the scene holds under this one without the code naming them (SceneContent).
        foreach (var (name, count) in SceneContent.Under.GetValueOrDefault(node.GetType().Name, []))
        {
            if (depth >= MaxDepth || FindClass(name) is not { } type || node.Children.Any(type.IsInstanceOfType)) continue;

            for (var i = 0; i < count; i++)
            {
                var child = (Node)Activator.CreateInstance(type, true)!;
                child.Name = count > 1 ? name + (i + 1) : name;
                child.SceneOwner = owner;
                node.AddChild(child);
                Fill(child, owner, chain, depth + 1);
            }
        }

        foreach (var name in SceneContent.First.GetValueOrDefault(node.GetType().Name, []))
            if (node.GetNodeOrNull(name) is { } first) node.MoveChild(first, 0);

        // A scene's lists of the game's nodes (a map's NPCs, portals, markers) hold one node for
        // each value of the node's exported Identifier, else one node; they stand in one row,
        // ordered by class name, from x = 300, 150 apart.
        var x = 300f;
        foreach (var (member, element, set) in arrays.OrderBy(a => a.Element.Name))
        {
            var identifier = Exports(element).FirstOrDefault(e => e.Name == "Identifier" && e.Type.IsEnum);
            var values = identifier.Type != null ? Enum.GetValues(identifier.Type).Cast<object>().ToArray() : [null];
            var nodes = Array.CreateInstance(element, values.Length);
            for (var i = 0; i < values.Length; i++)
            {
                var child = Make(element, owner);
                child.Name = element.Name + (values.Length > 1 ? values[i].ToString() : string.Empty);
                child.SceneOwner = owner;
                if (values[i] != null) identifier.Set(child, values[i]);
                if (child is Node2D node2D) node2D.Position = new Vector2(x, 0);
                x += 150;
                node.AddChild(child);
                nodes.SetValue(child, i);
            }

            set(node, nodes);
        }

        ConnectHandlers(node, owner);
    }

    /// <summary>Blank art for an engine node's empty texture, sprite frames, shape and stream properties.</summary>
    private static void GiveArt(Node node)
    {
        foreach (var property in node.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.DeclaringType!.Assembly == _engine && p.CanWrite))
        {
            var art = property.PropertyType == typeof(Texture2D) ? new GradientTexture2D()
                : property.PropertyType == typeof(SpriteFrames) ? new SpriteFrames()
                : property.PropertyType == typeof(Shape2D) ? new RectangleShape2D()
                : property.PropertyType == typeof(AudioStream) ? new AudioStreamPolyphonic()
                : (object)null;
            if (art != null && property.GetValue(node) == null) property.SetValue(node, art);
        }
    }

    /// <summary>A node of one of the game's classes, of the type (and name, where given), made earlier in the scene, other than the node's own new children.</summary>
    private static Node FindInScene(Node root, Type type, List<Node> own, string name = null)
    {
        if (type.IsInstanceOfType(root) && root.GetType().Assembly != _engine && !own.Contains(root) && (name == null || root.Name == name)) return root;

        foreach (var child in root.Children)
        {
            var found = FindInScene(child, type, own, name);
            if (found != null) return found;
        }

        return null;
    }

    /// <summary>A class's [Export] members, base classes' first (read once for each class).</summary>
    private static List<(string Name, Type Type, Action<object, object> Set)> Exports(Type type) => _exports.GetOrAdd(type, _ =>
    {
        var types = new List<Type>();
        for (var t = type; t != null && t.Assembly != _engine; t = t.BaseType) types.Insert(0, t);

        var exports = new List<(string Name, Type Type, Action<object, object> Set)>();
        foreach (var t in types)
        {
            foreach (var field in t.GetFields(Members).Where(f => f.IsDefined(typeof(ExportAttribute))))
                exports.Add((field.Name, field.FieldType, field.SetValue));

            foreach (var property in t.GetProperties(Members).Where(p => p.IsDefined(typeof(ExportAttribute)) && p.SetMethod != null))
                exports.Add((property.Name, property.PropertyType, property.SetValue));
        }

        return exports;
    });

    /// <summary>Connects On&lt;NodeName&gt;&lt;Signal&gt; handlers of a node to the signals they name.</summary>
    private static void ConnectHandlers(Node node, Node owner)
    {
        var methods = new List<MethodInfo>();
        for (var t = node.GetType(); t != null && t.Assembly != _engine; t = t.BaseType)
            methods.AddRange(t.GetMethods(Members | BindingFlags.Static).Where(m => m.Name.StartsWith("On") && m.Name.Length > 2));

        foreach (var method in methods)
        {
            var rest = method.Name[2..];
            foreach (var signal in Signals.Keys.Where(rest.EndsWith).OrderByDescending(s => s.Length))
            {
                var nodeName = rest[..^signal.Length];
                // A handler that the scene connects to a control of another name hears that member's control.
                var control = SceneContent.Connected.TryGetValue($"{method.DeclaringType!.Name}.{method.Name}", out var member)
                    ? method.DeclaringType.GetField(member, Members)?.GetValue(node) as Node : null;
                // A scene's root is named after its class, so that name is the node itself too.
                var source = control ?? (nodeName.Length == 0 || nodeName == node.GetType().Name ? node : Node.FindDescendant(node, nodeName));
                // A handler that names no node, on a node without the signal, hears the node's own
                // member that has it (FurniturePreview.OnAreaEntered: its area anchor).
                if (nodeName.Length == 0 && node.GetType().GetEvent(signal) == null)
                    source = node.Children.FirstOrDefault(c => c.MadeForMember && c.GetType().GetEvent(signal) != null) ?? node;
                var sourceType = source?.GetType() ?? Signals[signal].FirstOrDefault(t => Compatible(t.GetEvent(signal), method));
                var evt = sourceType?.GetEvent(signal, BindingFlags.Instance | BindingFlags.Public);
                if (evt == null || !Compatible(evt, method)) continue;

                if (source == null)
                {
                    source = (Node)Activator.CreateInstance(sourceType, true)!;
                    source.Name = nodeName;
                    source.SceneOwner = owner;
                    node.AddChild(source);
                }

                evt.AddEventHandler(source, method.IsStatic ? Delegate.CreateDelegate(evt.EventHandlerType!, method) : Delegate.CreateDelegate(evt.EventHandlerType!, node, method));
                break;
            }
        }
    }

    private static bool Compatible(EventInfo evt, MethodInfo method)
    {
        if (evt == null) return false;
        var invoke = evt.EventHandlerType!.GetMethod("Invoke")!;
        var expected = invoke.GetParameters().Select(p => p.ParameterType).ToArray();
        var actual = method.GetParameters().Select(p => p.ParameterType).ToArray();
        return method.ReturnType == typeof(void) && expected.SequenceEqual(actual);
    }

    /// <summary>Every signal of the engine's node classes: its name and the classes that have it.</summary>
    private static Dictionary<string, List<Type>> Signals { get; } = BuildSignals();

    private static Dictionary<string, List<Type>> BuildSignals()
    {
        var signals = new Dictionary<string, List<Type>>();
        foreach (var type in _engine.GetTypes().Where(t => typeof(Node).IsAssignableFrom(t) && !typeof(Viewport).IsAssignableFrom(t) && !t.IsAbstract))
        {
            foreach (var evt in type.GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (!signals.TryGetValue(evt.Name, out var list)) signals[evt.Name] = list = new List<Type>();
                list.Add(type);
            }
        }

        return signals;
    }

    private static IEnumerable<string> Words(string name) => System.Text.RegularExpressions.Regex.Matches(name, "[A-Z][a-z0-9]*").Select(m => m.Value);

    private static Type FindClass(string name) => GameTypes().FirstOrDefault(t => t.Name == name && typeof(Node).IsAssignableFrom(t));

    /// <summary>The game's own classes (global namespace, outside the engine), read again only when assemblies have been loaded since.</summary>
    private static List<Type> GameTypes()
    {
        var assemblies = AppDomain.CurrentDomain.GetAssemblies();
        if (assemblies.Length == _gameTypes.Assemblies) return _gameTypes.Types;

        var gameTypes = new List<Type>();
        foreach (var assembly in assemblies.Where(a => a != _engine && !a.IsDynamic))
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray()!; }

            gameTypes.AddRange(types.Where(t => t.Namespace == null));
        }

        _gameTypes = (assemblies.Length, gameTypes);
        return gameTypes;
    }
}
