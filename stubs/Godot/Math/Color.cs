// Stand-in for the Godot engine: Color, RGBA floats from 0 to 1.
using System;
using System.Globalization;

namespace Godot;

/// <summary>
/// Equality compares each of the four floats exactly.
/// </summary>
public struct Color : IEquatable<Color>
{
    public float R;
    public float G;
    public float B;
    public float A;

    public Color(float r, float g, float b, float a = 1f)
    {
        R = r;
        G = g;
        B = b;
        A = a;
    }

    /// <summary>From 32-bit RGBA, 8 bits each (0xRRGGBBAA).</summary>
    public Color(uint rgba) : this((rgba >> 24 & 0xFF) / 255f, (rgba >> 16 & 0xFF) / 255f, (rgba >> 8 & 0xFF) / 255f, (rgba & 0xFF) / 255f)
    {
    }

    /// <summary>From an HTML code: "#RGB", "#RGBA", "#RRGGBB" or "#RRGGBBAA", the # optional.</summary>
    public Color(string code) : this(code, 1f)
    {
        // Color names such as "red" throw here, unlike Godot, which also reads them.
        var hex = code.TrimStart('#');
        if (hex.Length is 4 or 8) A = Channel(hex, 3);
    }

    public Color(string code, float alpha)
    {
        var hex = code.TrimStart('#');
        R = Channel(hex, 0);
        G = Channel(hex, 1);
        B = Channel(hex, 2);
        A = alpha;
    }

    private static float Channel(string hex, int index)
    {
        var digits = hex.Length <= 4 ? hex.Substring(index, 1) + hex.Substring(index, 1) : hex.Substring(index * 2, 2);
        return int.Parse(digits, NumberStyles.HexNumber) / 255f;
    }

    public static bool operator ==(Color left, Color right) => left.Equals(right);
    public static bool operator !=(Color left, Color right) => !left.Equals(right);

    public readonly bool Equals(Color other) => R == other.R && G == other.G && B == other.B && A == other.A;

    public override readonly bool Equals(object obj) => obj is Color other && Equals(other);

    public override readonly int GetHashCode() => HashCode.Combine(R, G, B, A);

    public override readonly string ToString() => FormattableString.Invariant($"({R}, {G}, {B}, {A})");
}

public static class Colors
{
    public static Color Black => new(0, 0, 0);
    public static Color White => new(1, 1, 1);
    public static Color Red => new(1, 0, 0);
    public static Color Orange => new(1, 0.64705884f, 0);
    public static Color Transparent => new(1, 1, 1, 0);
}
