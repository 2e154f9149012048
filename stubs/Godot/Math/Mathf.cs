// Stand-in for the Godot engine: Mathf, float and double maths.
using System;

namespace Godot;

/// <summary>
/// Holds only part of Godot's Mathf; any member not listed here is absent.
/// </summary>
public static class Mathf
{
    public static int Abs(int s) => Math.Abs(s);
    public static float Abs(float s) => Math.Abs(s);
    public static double Abs(double s) => Math.Abs(s);
    public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static double Clamp(double value, double min, double max) => value < min ? min : value > max ? max : value;
    public static float Floor(float s) => MathF.Floor(s);
    public static double Floor(double s) => Math.Floor(s);
    public static int FloorToInt(float s) => (int)MathF.Floor(s);
    public static float Lerp(float from, float to, float weight) => from + (to - from) * weight;
    public static int Max(int a, int b) => a > b ? a : b;
    public static float Max(float a, float b) => a > b ? a : b;
    public static double Max(double a, double b) => a > b ? a : b;
    public static int Min(int a, int b) => a < b ? a : b;
    public static float Min(float a, float b) => a < b ? a : b;
    public static double Min(double a, double b) => a < b ? a : b;
    public static float PosMod(float a, float b) => (a % b + b) % b;
    public static int RoundToInt(float s) => (int)MathF.Round(s);
    public static float Sin(float s) => MathF.Sin(s);
    public static double Sin(double s) => Math.Sin(s);
}
