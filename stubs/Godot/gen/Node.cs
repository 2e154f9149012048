// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Node : GodotObject
{
    public const long NotificationWMCloseRequest = 1006L;
    public event Action TreeExiting;
    public MultiplayerApi Multiplayer => throw new NotImplementedException();
    public StringName Name { get; set; }
    public Node.ProcessModeEnum ProcessMode { get; set; }
    public virtual void _EnterTree() { }
    public virtual void _ExitTree() { }
    public virtual void _Input(InputEvent @event) { }
    public virtual void _PhysicsProcess(double delta) { }
    public virtual void _Process(double delta) { }
    public virtual void _Ready() { }
    public virtual void _UnhandledInput(InputEvent @event) { }
    public void AddChild(Node node, bool forceReadableName = false, Node.InternalMode @internal = Node.InternalMode.Disabled) => throw new NotImplementedException();
    public void AddSibling(Node sibling, bool forceReadableName = false) => throw new NotImplementedException();
    public Tween CreateTween() => throw new NotImplementedException();
    public T GetChild<T>(int idx, bool includeInternal = false) where T : class => throw new NotImplementedException();
    public Node GetChild(int idx, bool includeInternal = false) => throw new NotImplementedException();
    public int GetChildCount(bool includeInternal = false) => throw new NotImplementedException();
    public T GetChildOrNull<T>(int idx, bool includeInternal = false) where T : class => throw new NotImplementedException();
    public Godot.Collections.Array<Node> GetChildren(bool includeInternal = false) => throw new NotImplementedException();
    public StringName GetName() => throw new NotImplementedException();
    public T GetNode<T>(NodePath path) where T : class => throw new NotImplementedException();
    public Node GetNode(NodePath path) => throw new NotImplementedException();
    public T GetNodeOrNull<T>(NodePath path) where T : class => throw new NotImplementedException();
    public Node GetNodeOrNull(NodePath path) => throw new NotImplementedException();
    public T GetParent<T>() where T : class => throw new NotImplementedException();
    public Node GetParent() => throw new NotImplementedException();
    public T GetParentOrNull<T>() where T : class => throw new NotImplementedException();
    public double GetPhysicsProcessDeltaTime() => throw new NotImplementedException();
    public SceneTree GetTree() => throw new NotImplementedException();
    public Viewport GetViewport() => throw new NotImplementedException();
    public Window GetWindow() => throw new NotImplementedException();
    public bool HasNode(NodePath path) => throw new NotImplementedException();
    public void MoveChild(Node childNode, int toIndex) => throw new NotImplementedException();
    public void QueueFree() => throw new NotImplementedException();
    public void RemoveChild(Node node) => throw new NotImplementedException();
    public void Reparent(Node newParent, bool keepGlobalTransform = true) => throw new NotImplementedException();
    public void ResetPhysicsInterpolation() => throw new NotImplementedException();
    public Error RpcId(long peerId, StringName method, params Variant[] args) => throw new NotImplementedException();
    public Error RpcId(long peerId, StringName method, ReadOnlySpan<Variant> args) => throw new NotImplementedException();
    public void SetName(string name) => throw new NotImplementedException();
    public void SetPhysicsProcess(bool enable) => throw new NotImplementedException();
    public void SetProcess(bool enable) => throw new NotImplementedException();
    public void SetProcessInput(bool enable) => throw new NotImplementedException();

    public enum InternalMode : long
    {
        Disabled = 0,
    }

    public enum ProcessModeEnum : long
    {
        Disabled = 4,
        Inherit = 0,
    }
}
