// Stand-in for the Godot engine: the scene tree and its frame. A frame runs, in order: network
// polling and work handed back to the main loop, input, physics ticks (60 a second, at most 8 in a
// frame, as Godot's max_physics_steps_per_frame), _Process, the engine's own node work (timers,
// animations), scene tree timers and tweens, deferred calls, queued frees, and a pending scene
// change. As in Godot, a frame's delta is the time it took.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Godot;

public class MainLoop : GodotObject
{
}

public class SceneTree : MainLoop
{
    internal const double PhysicsDelta = 1d / 60d;
    private const int MaxPhysicsStepsPerFrame = 8;

    private readonly Queue<Action> _deferred = new();
    private readonly ConcurrentQueue<Action> _fromOtherThreads = new();
    private readonly List<Node> _queuedFrees = new();
    private readonly List<SceneTreeTimer> _timers = new();
    private readonly List<Tween> _tweens = new();
    private readonly Queue<InputEvent> _inputEvents = new();
    private double _physicsTime;
    private string _pendingScene;

    internal SceneTree()
    {
        Current = this;
        Root = new Window { Name = "root" };
        Root.IsSceneRoot = true;
        Root.PropagateEnterTree(this);
    }

    /// <summary>The one tree of this process.</summary>
    internal static SceneTree Current { get; private set; }

    public Window Root { get; }

    internal Node CurrentScene { get; private set; }

    internal MultiplayerApi Multiplayer { get; } = new SceneMultiplayer();

    /// <summary>Set by Quit; the host stops after the frame.</summary>
    internal int? ExitCode { get; private set; }

    internal long FrameCount { get; private set; }

    /// <summary>The collision objects in the tree at the start of this physics tick's engine work.</summary>
    internal List<CollisionObject2D> CollisionObjects { get; private set; } = new();

    public Error ChangeSceneToFile(string path)
    {
        _pendingScene = path;
        return Error.Ok;
    }

    public Collections.Array<Node> GetNodesInGroup(StringName group) => new(Nodes().Where(n => n.Groups.Contains(group.ToString())));

    public SceneTreeTimer CreateTimer(double timeSec, bool processAlways = true, bool processInPhysics = false, bool ignoreTimeScale = false)
    {
        var timer = new SceneTreeTimer(timeSec);
        _timers.Add(timer);
        return timer;
    }

    public void Quit(int exitCode = 0) => ExitCode ??= exitCode;

    internal void Defer(Action action) => _deferred.Enqueue(action);

    /// <summary>Runs an action on the main loop at the start of the next frame; safe from any thread.</summary>
    internal void Post(Action action) => _fromOtherThreads.Enqueue(action);

    internal void QueueFree(Node node)
    {
        if (!_queuedFrees.Contains(node)) _queuedFrees.Add(node);
    }

    internal void AddTween(Tween tween) => _tweens.Add(tween);

    internal void PushInput(InputEvent inputEvent) => _inputEvents.Enqueue(inputEvent);

    /// <summary>Changes to a scene at once, as the start does for the main scene.</summary>
    internal void ChangeSceneNow(string path)
    {
        if (CurrentScene != null)
        {
            Root.RemoveChild(CurrentScene);
            CurrentScene.Free();
        }

        CurrentScene = ResourceLoader.Load<PackedScene>(path)?.Instantiate();
        if (CurrentScene != null) Root.AddChild(CurrentScene);
    }

    /// <summary>Every node in the tree, parents before children.</summary>
    internal List<Node> Nodes()
    {
        var nodes = new List<Node>();
        void Walk(Node node)
        {
            nodes.Add(node);
            foreach (var child in node.Children) Walk(child);
        }

        Walk(Root);
        return nodes;
    }

    internal void Iterate(double delta)
    {
        FrameCount++;
        Multiplayer.Poll();
        while (_fromOtherThreads.TryDequeue(out var action)) action();

        FlushInput();

        _physicsTime += delta;
        for (var step = 0; step < MaxPhysicsStepsPerFrame && _physicsTime >= PhysicsDelta; step++, _physicsTime -= PhysicsDelta)
        {
            foreach (var node in Nodes().Where(n => n.IsInsideTree && !n.IsDisabled && n.ProcessesPhysics)) node._PhysicsProcess(PhysicsDelta);
            var nodes = Nodes();
            CollisionObjects = nodes.OfType<CollisionObject2D>().ToList();
            foreach (var node in nodes.Where(n => n.IsInsideTree && !n.IsDisabled)) (node as IEnginePhysics)?.PhysicsStep(PhysicsDelta);
        }

        // The ticks that a slow frame has no room for are dropped, not caught up later.
        _physicsTime %= PhysicsDelta;

        foreach (var node in Nodes().Where(n => n.IsInsideTree && !n.IsDisabled))
        {
            if (node.ProcessesFrames) node._Process(delta);
            if (node.IsInsideTree) (node as IEngineProcess)?.EngineProcess(delta);
        }

        foreach (var timer in _timers.ToList()) if (timer.Advance(delta)) _timers.Remove(timer);
        foreach (var tween in _tweens.ToList()) if (!tween.Advance(delta)) _tweens.Remove(tween);

        for (var calls = 0; _deferred.Count > 0 && calls < 10000; calls++) _deferred.Dequeue()();

        // Nodes queued while these leave the tree are freed at the next frame's end.
        var freed = _queuedFrees.ToList();
        _queuedFrees.Clear();
        foreach (var node in freed)
        {
            node.ParentNode?.RemoveChild(node);
            node.Free();
            if (node == CurrentScene) CurrentScene = null;
        }

        if (_pendingScene != null)
        {
            var path = _pendingScene;
            _pendingScene = null;
            ChangeSceneNow(path);
        }

        Input.EndFrame();
    }

    /// <summary>Handles the input events queued so far at once, before an action that must follow them.</summary>
    internal void FlushInput()
    {
        while (_inputEvents.Count > 0) DispatchInput(_inputEvents.Dequeue());
    }

    /// <summary>
    /// An input event goes to _Input from the last node to the first, then to _UnhandledInput the
    /// same way, until a node marks it handled.
    /// </summary>
    private void DispatchInput(InputEvent inputEvent)
    {
        Input.Apply(inputEvent);
        Root.InputHandled = false;

        var nodes = Nodes();
        nodes.Reverse();
        foreach (var node in nodes.Where(n => n.IsInsideTree && !n.IsDisabled && n.ProcessesInput))
        {
            node._Input(inputEvent);
            if (Root.InputHandled) return;
        }

        foreach (var node in nodes.Where(n => n.IsInsideTree && !n.IsDisabled && n.ProcessesUnhandledInput))
        {
            node._UnhandledInput(inputEvent);
            if (Root.InputHandled) return;
        }
    }
}

/// <summary>Engine work that a node does every frame besides its _Process.</summary>
internal interface IEngineProcess
{
    void EngineProcess(double delta);
}

public class SceneTreeTimer : RefCounted
{
    private double _timeLeft;

    internal SceneTreeTimer(double timeSec) => _timeLeft = timeSec;

    public event Action Timeout;

    /// <summary>Returns true once the timer has run out.</summary>
    internal bool Advance(double delta)
    {
        _timeLeft -= delta;
        if (_timeLeft > 0) return false;

        Timeout?.Invoke();
        return true;
    }

    public new class SignalName : RefCounted.SignalName
    {
        public new static readonly StringName Timeout = "timeout";
    }
}
