// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public struct Vector2
{
    public Vector2(float x, float y) { }
    public float X;
    public float Y;
    public static Vector2 Down => throw new NotImplementedException();
    public static Vector2 Left => throw new NotImplementedException();
    public static Vector2 One => throw new NotImplementedException();
    public static Vector2 Right => throw new NotImplementedException();
    public static Vector2 Up => throw new NotImplementedException();
    public static Vector2 Zero => throw new NotImplementedException();
    public float Angle() => throw new NotImplementedException();
    public void Deconstruct(out float x, out float y) => throw new NotImplementedException();
    public Vector2 DirectionTo(Vector2 to) => throw new NotImplementedException();
    public float DistanceSquaredTo(Vector2 to) => throw new NotImplementedException();
    public float DistanceTo(Vector2 to) => throw new NotImplementedException();
    public Vector2 Normalized() => throw new NotImplementedException();
    public static Vector2 operator +(Vector2 left, Vector2 right) => throw new NotImplementedException();
    public static Vector2 operator /(Vector2 vec, float divisor) => throw new NotImplementedException();
    public static Vector2 operator /(Vector2 vec, Vector2 divisorv) => throw new NotImplementedException();
    public static bool operator ==(Vector2 left, Vector2 right) => throw new NotImplementedException();
    public static bool operator !=(Vector2 left, Vector2 right) => throw new NotImplementedException();
    public static Vector2 operator *(Vector2 vec, float scale) => throw new NotImplementedException();
    public static Vector2 operator *(float scale, Vector2 vec) => throw new NotImplementedException();
    public static Vector2 operator *(Vector2 left, Vector2 right) => throw new NotImplementedException();
    public static Vector2 operator -(Vector2 left, Vector2 right) => throw new NotImplementedException();
    public static Vector2 operator -(Vector2 vec) => throw new NotImplementedException();
    public Vector2 Rotated(float angle) => throw new NotImplementedException();
}
