// Stand-in for the Godot engine: Node and the scene tree's order. Entering the tree runs
// _EnterTree parent first through the whole branch, then _Ready children first (once per node);
// leaving runs _ExitTree children first. QueueFree frees at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Godot;

public class Node : GodotObject
{
    public const long NotificationWMCloseRequest = 1006L;

    private readonly List<Node> _children = new();
    private StringName _name = new();
    private bool _readyDone;
    private bool? _processEnabled;
    private bool? _physicsProcessEnabled;
    private bool? _inputEnabled;

    internal Node ParentNode;
    internal SceneTree Tree;
    /// <summary>The root of the scene this node was made in, for %Unique paths.</summary>
    internal Node SceneOwner;
    /// <summary>True for the root of an instantiated scene.</summary>
    internal bool IsSceneRoot;
    /// <summary>True for a node made in place of a scene for another node's [Export] member.</summary>
    internal bool MadeForMember;
    /// <summary>The groups that the node's scene puts it in.</summary>
    internal readonly HashSet<string> Groups = new();

    public event Action TreeExiting;

    public MultiplayerApi Multiplayer => (Tree ?? SceneTree.Current)?.Multiplayer;

    public StringName Name
    {
        get => _name;
        set
        {
            _name = value ?? new StringName();
            ParentNode?.MakeNameUnique(this, true);
        }
    }

    public ProcessModeEnum ProcessMode { get; set; }

    internal IReadOnlyList<Node> Children => _children;

    internal bool IsInsideTree => Tree != null;

    public virtual void _EnterTree() { }
    public virtual void _ExitTree() { }
    public virtual void _Input(InputEvent @event) { }
    public virtual void _PhysicsProcess(double delta) { }
    public virtual void _Process(double delta) { }
    public virtual void _Ready() { }
    public virtual void _UnhandledInput(InputEvent @event) { }

    public void AddChild(Node node, bool forceReadableName = false, InternalMode @internal = InternalMode.Disabled)
    {
        // A node that already has a parent throws here, where Godot logs an error and leaves it
        // where it is.
        if (node.ParentNode != null) throw new InvalidOperationException($"{node.Name} already has a parent");

        node.ParentNode = this;
        _children.Add(node);
        MakeNameUnique(node, forceReadableName);

        if (IsInsideTree) node.PropagateEnterTree(Tree);
    }

    /// <summary>
    /// Puts a node of a scene being pieced together where the scene has it, as if it had always
    /// been there: within the tree it neither leaves nor enters it again.
    /// </summary>
    internal void MoveInScene(Node newParent)
    {
        if (IsInsideTree != newParent.IsInsideTree)
        {
            Reparent(newParent, false);
            return;
        }

        ParentNode?._children.Remove(this);
        ParentNode = newParent;
        newParent._children.Add(this);
        newParent.MakeNameUnique(this, false);
    }

    public void AddSibling(Node sibling, bool forceReadableName = false)
    {
        ParentNode.AddChild(sibling, forceReadableName);
        ParentNode.MoveChild(sibling, ParentNode._children.IndexOf(this) + 1);
    }

    public void RemoveChild(Node node)
    {
        // A node that is not a child is ignored without a message, where Godot logs an error.
        if (!_children.Remove(node)) return;

        if (IsInsideTree) node.PropagateExitTree();
        node.ParentNode = null;
    }

    public void MoveChild(Node childNode, int toIndex)
    {
        _children.Remove(childNode);
        // An index past either end is clamped, and a node that is not a child is inserted without
        // getting this node as its parent; Godot logs an error and leaves the order alone in both
        // cases.
        _children.Insert(toIndex < 0 ? Math.Max(0, _children.Count + 1 + toIndex) : Math.Min(toIndex, _children.Count), childNode);
    }

    /// <summary>
    /// A node without a parent is simply added to newParent, where Godot logs an error and does
    /// nothing.
    /// </summary>
    public void Reparent(Node newParent, bool keepGlobalTransform = true)
    {
        var globalPosition = (this as Node2D)?.GlobalPosition;
        ParentNode?.RemoveChild(this);
        newParent.AddChild(this);
        if (keepGlobalTransform && globalPosition.HasValue) ((Node2D)this).GlobalPosition = globalPosition.Value;
    }

    public Tween CreateTween() => new(this);

    /// <summary>
    /// An index out of range throws from the list here, where Godot logs an error and returns null.
    /// </summary>
    public Node GetChild(int idx, bool includeInternal = false) => _children[idx < 0 ? _children.Count + idx : idx];

    public T GetChild<T>(int idx, bool includeInternal = false) where T : class => (T)(object)GetChild(idx);

    public T GetChildOrNull<T>(int idx, bool includeInternal = false) where T : class =>
        idx >= -_children.Count && idx < _children.Count ? GetChild(idx) as T : null;

    public int GetChildCount(bool includeInternal = false) => _children.Count;

    public Collections.Array<Node> GetChildren(bool includeInternal = false) => new(_children);

    public StringName GetName() => Name;

    public void SetName(string name) => Name = name;

    public Node GetParent() => ParentNode;

    public T GetParent<T>() where T : class => (T)(object)ParentNode;

    public T GetParentOrNull<T>() where T : class => ParentNode as T;

    public Node GetNode(NodePath path) => GetNodeOrNull(path) ?? Missing(path);

    public T GetNode<T>(NodePath path) where T : class => (T)(object)(GetNodeOrNull(path) ?? SceneBuilder.MakeMissing(this, path, typeof(T)) ?? Missing(path));

    public Node GetNodeOrNull(NodePath path) => Resolve(path?.NodePart ?? string.Empty);

    public T GetNodeOrNull<T>(NodePath path) where T : class => GetNodeOrNull(path) as T;

    public bool HasNode(NodePath path) => GetNodeOrNull(path) != null;

    public SceneTree GetTree() => Tree;

    /// <summary>
    /// Outside any tree, this and GetWindow still give the current tree's root, where Godot gives
    /// null.
    /// </summary>
    public Viewport GetViewport() => (Tree ?? SceneTree.Current)?.Root;

    public Window GetWindow() => (Tree ?? SceneTree.Current)?.Root;

    public double GetPhysicsProcessDeltaTime() => SceneTree.PhysicsDelta;

    public void QueueFree() => (Tree ?? SceneTree.Current)?.QueueFree(this);

    /// <summary>The stand-in has no physics interpolation, so there is nothing to reset.</summary>
    public void ResetPhysicsInterpolation() { }

    public Error RpcId(long peerId, StringName method, params Variant[] args) => Multiplayer.SendRpc(peerId, this, method, args);

    public void SetProcess(bool enable) => _processEnabled = enable;

    public void SetPhysicsProcess(bool enable) => _physicsProcessEnabled = enable;

    public void SetProcessInput(bool enable) => _inputEnabled = enable;

    /// <summary>The absolute path of a node in the tree, such as /root/GameWorld/Player.</summary>
    internal string GetPathText() => ParentNode == null ? "/" + Name : ParentNode.GetPathText() + "/" + Name;

    internal bool ProcessesFrames => _processEnabled ?? Overrides(nameof(_Process));
    internal bool ProcessesPhysics => _physicsProcessEnabled ?? Overrides(nameof(_PhysicsProcess));
    internal bool ProcessesInput => _inputEnabled ?? Overrides(nameof(_Input));
    internal bool ProcessesUnhandledInput => Overrides(nameof(_UnhandledInput));

    /// <summary>Disabled nodes, and nodes under them that inherit, neither process nor take input.</summary>
    internal bool IsDisabled => ProcessMode == ProcessModeEnum.Disabled || ProcessMode == ProcessModeEnum.Inherit && ParentNode?.IsDisabled == true;

    private static readonly Dictionary<(Type, string), bool> _overrides = new();

    private bool Overrides(string method)
    {
        var key = (GetType(), method);
        if (!_overrides.TryGetValue(key, out var overrides))
            _overrides[key] = overrides = GetType().GetMethod(method, [method.Contains("nput") ? typeof(InputEvent) : typeof(double)])!.DeclaringType != typeof(Node);
        return overrides;
    }

    internal void PropagateEnterTree(SceneTree tree)
    {
        EnterTree(tree);
        PropagateReady();
    }

    private void EnterTree(SceneTree tree)
    {
        Tree = tree;
        _EnterTree();
        foreach (var child in _children.ToList()) if (child.ParentNode == this) child.EnterTree(tree);
    }

    private void PropagateReady()
    {
        if (_readyDone || !IsInsideTree) return;

        foreach (var child in _children.ToList()) if (child.ParentNode == this) child.PropagateReady();

        _readyDone = true;
        _Ready();
        OnReadyInternal();
    }

    /// <summary>Engine work once a node is ready, such as starting an autostart timer.</summary>
    internal virtual void OnReadyInternal() { }

    internal void PropagateExitTree()
    {
        foreach (var child in _children.ToList()) child.PropagateExitTree();

        _ExitTree();
        TreeExiting?.Invoke();
        Tree = null;
    }

    internal void Free()
    {
        foreach (var child in _children.ToList()) child.Free();
        IsFreed = true;
    }

    internal void MakeNameUnique(Node node, bool forceReadableName)
    {
        string name = node._name;
        if (string.IsNullOrEmpty(name)) name = forceReadableName ? node.GetType().Name : $"@{node.GetType().Name}@{++_autoNames}";

        bool Taken(string candidate) => _children.Any(other => other != node && other._name == candidate);
        if (Taken(name))
        {
            var stem = name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            for (var i = 2; Taken(name); i++) name = forceReadableName ? stem + i : $"@{stem}@{++_autoNames}";
        }

        node._name = name;
    }

    private static int _autoNames;

    private Node Resolve(string path)
    {
        if (path.Length == 0) return null;

        Node current = this;
        var segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        var start = 0;
        if (path.StartsWith('/'))
        {
            // A node outside any tree still resolves an absolute path against the current tree's
            // root, where Godot logs an error and returns null.
            current = (Tree ?? SceneTree.Current)?.Root;
            if (current == null || segments.Length == 0 || segments[0] != current.Name) return null;
            start = 1;
        }

        for (var i = start; i < segments.Length && current != null; i++)
        {
            var segment = segments[i];
            // A %Name segment matches the first node of that name found depth first in the owning
            // scene, whether or not it is marked unique, as Godot requires it to be.
            current = segment switch
            {
                "." => current,
                ".." => current.ParentNode,
                _ when segment.StartsWith('%') => current.FindUnique(segment[1..]),
                _ => current._children.FirstOrDefault(child => child._name == segment),
            };
        }

        return current;
    }

    /// <summary>A %Unique name is looked up in the scene that the node belongs to.</summary>
    internal Node FindUnique(string name) => FindDescendant(IsSceneRoot ? this : SceneOwner ?? this, name);

    internal static Node FindDescendant(Node root, string name)
    {
        foreach (var child in root._children)
        {
            if (child._name == name) return child;
            var found = FindDescendant(child, name);
            if (found != null) return found;
        }

        return null;
    }

    private Node Missing(NodePath path)
    {
        GD.PrintErr($"Node not found: \"{path}\" (relative to \"{(IsInsideTree ? GetPathText() : Name)}\").");
        return null;
    }

    public enum InternalMode : long
    {
        Disabled = 0,
    }

    public enum ProcessModeEnum : long
    {
        Inherit = 0,
        Pausable = 1,
        Disabled = 4,
    }

    public new class PropertyName : GodotObject.PropertyName
    {
    }
}
