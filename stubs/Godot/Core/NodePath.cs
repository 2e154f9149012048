// Stand-in for the Godot engine: NodePath, a path to a node ("/root/A/B", "A/B", "%Unique", "..")
// with an optional property path after a colon ("modulate:a").
namespace Godot;

public sealed class NodePath : System.IEquatable<NodePath>
{
    private readonly string _path;

    public NodePath() => _path = string.Empty;

    public NodePath(string path) => _path = path ?? string.Empty;

    /// <summary>The node part, before any colon.</summary>
    internal string NodePart => _path.Split(':')[0];

    public bool Equals(NodePath other) => other is not null && other._path == _path;

    public override bool Equals(object obj) => obj is NodePath other && Equals(other);

    public override int GetHashCode() => _path.GetHashCode();

    public override string ToString() => _path;

    public static implicit operator NodePath(string from) => new(from);

    public static implicit operator NodePath(StringName from) => new(from?.ToString());

    public static implicit operator string(NodePath from) => from?._path;
}
