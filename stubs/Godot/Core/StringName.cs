// Stand-in for the Godot engine: StringName, an interned name compared by its text.
namespace Godot;

/// <summary>
/// Names compare by text, and Equals(object) here also matches a string with the same text, unlike
/// Godot, which matches only a StringName.
/// </summary>
public sealed class StringName : System.IEquatable<StringName>
{
    private readonly string _name;

    public StringName() => _name = string.Empty;

    public StringName(string name) => _name = name ?? string.Empty;

    public bool Equals(StringName other) => other is not null && other._name == _name;

    public override bool Equals(object obj) => obj is StringName other && Equals(other) || obj is string text && text == _name;

    public override int GetHashCode() => _name.GetHashCode();

    public override string ToString() => _name;

    public static bool operator ==(StringName left, StringName right) => left is null ? right is null : left.Equals(right);

    public static bool operator !=(StringName left, StringName right) => !(left == right);

    public static implicit operator StringName(string from) => from == null ? null : new StringName(from);

    public static implicit operator string(StringName from) => from?._name;
}
