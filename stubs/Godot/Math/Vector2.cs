// Stand-in for the Godot engine: Vector2, a 2D vector of floats.
using System;

namespace Godot;

/// <summary>
/// Has only part of Godot's members: for example there is no Dot, no Lerp and no Vector2-by-Vector2
/// multiplication.
/// </summary>
public struct Vector2 : IEquatable<Vector2>
{
    public float X;
    public float Y;

    public Vector2(float x, float y)
    {
        X = x;
        Y = y;
    }

    public static Vector2 Zero => new(0, 0);
    public static Vector2 One => new(1, 1);
    public static Vector2 Up => new(0, -1);
    public static Vector2 Down => new(0, 1);
    public static Vector2 Left => new(-1, 0);
    public static Vector2 Right => new(1, 0);

    public readonly float Length() => MathF.Sqrt(X * X + Y * Y);

    public readonly float Angle() => MathF.Atan2(Y, X);

    public readonly Vector2 Normalized()
    {
        var length = Length();
        return length == 0 ? Zero : new Vector2(X / length, Y / length);
    }

    public readonly Vector2 DirectionTo(Vector2 to) => (to - this).Normalized();

    public readonly float DistanceTo(Vector2 to) => (to - this).Length();

    public readonly float DistanceSquaredTo(Vector2 to) => (to.X - X) * (to.X - X) + (to.Y - Y) * (to.Y - Y);

    public readonly Vector2 Rotated(float angle)
    {
        var (sin, cos) = MathF.SinCos(angle);
        return new Vector2(X * cos - Y * sin, X * sin + Y * cos);
    }

    public readonly void Deconstruct(out float x, out float y)
    {
        x = X;
        y = Y;
    }

    public static Vector2 operator +(Vector2 left, Vector2 right) => new(left.X + right.X, left.Y + right.Y);
    public static Vector2 operator -(Vector2 left, Vector2 right) => new(left.X - right.X, left.Y - right.Y);
    public static Vector2 operator -(Vector2 vec) => new(-vec.X, -vec.Y);
    public static Vector2 operator *(Vector2 vec, float scale) => new(vec.X * scale, vec.Y * scale);
    public static Vector2 operator *(float scale, Vector2 vec) => new(vec.X * scale, vec.Y * scale);
    public static Vector2 operator /(Vector2 vec, float divisor) => new(vec.X / divisor, vec.Y / divisor);
    public static bool operator ==(Vector2 left, Vector2 right) => left.Equals(right);
    public static bool operator !=(Vector2 left, Vector2 right) => !left.Equals(right);

    public readonly bool Equals(Vector2 other) => X == other.X && Y == other.Y;

    public override readonly bool Equals(object obj) => obj is Vector2 other && Equals(other);

    public override readonly int GetHashCode() => HashCode.Combine(X, Y);

    public override readonly string ToString() => FormattableString.Invariant($"({X}, {Y})");
}
