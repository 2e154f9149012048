// Stand-in for the Godot engine: Vector2I, a 2D vector of ints.
using System;

namespace Godot;

/// <summary>
/// Has no arithmetic operators here, unlike Godot; convert it to Vector2 to do maths.
/// </summary>
public struct Vector2I : IEquatable<Vector2I>
{
    public int X;
    public int Y;

    public Vector2I(int x, int y)
    {
        X = x;
        Y = y;
    }

    public static bool operator ==(Vector2I left, Vector2I right) => left.Equals(right);
    public static bool operator !=(Vector2I left, Vector2I right) => !left.Equals(right);
    public static explicit operator Vector2I(Vector2 value) => new((int)value.X, (int)value.Y);
    public static implicit operator Vector2(Vector2I value) => new(value.X, value.Y);

    public readonly bool Equals(Vector2I other) => X == other.X && Y == other.Y;

    public override readonly bool Equals(object obj) => obj is Vector2I other && Equals(other);

    public override readonly int GetHashCode() => HashCode.Combine(X, Y);

    public override readonly string ToString() => $"({X}, {Y})";
}
