// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class Mathf
{
    public static int Abs(int s) => throw new NotImplementedException();
    public static float Abs(float s) => throw new NotImplementedException();
    public static double Abs(double s) => throw new NotImplementedException();
    public static int Clamp(int value, int min, int max) => throw new NotImplementedException();
    public static float Clamp(float value, float min, float max) => throw new NotImplementedException();
    public static double Clamp(double value, double min, double max) => throw new NotImplementedException();
    public static float Floor(float s) => throw new NotImplementedException();
    public static double Floor(double s) => throw new NotImplementedException();
    public static int FloorToInt(float s) => throw new NotImplementedException();
    public static int FloorToInt(double s) => throw new NotImplementedException();
    public static float Lerp(float from, float to, float weight) => throw new NotImplementedException();
    public static double Lerp(double from, double to, double weight) => throw new NotImplementedException();
    public static int Max(int a, int b) => throw new NotImplementedException();
    public static float Max(float a, float b) => throw new NotImplementedException();
    public static double Max(double a, double b) => throw new NotImplementedException();
    public static int Min(int a, int b) => throw new NotImplementedException();
    public static float Min(float a, float b) => throw new NotImplementedException();
    public static double Min(double a, double b) => throw new NotImplementedException();
    public static int RoundToInt(float s) => throw new NotImplementedException();
    public static int RoundToInt(double s) => throw new NotImplementedException();
    public static float Sin(float s) => throw new NotImplementedException();
    public static double Sin(double s) => throw new NotImplementedException();
}
