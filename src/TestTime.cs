/*
 * Holds the frame delta that TestRunner writes at every frame.
 */
using Godot;

public static class TestTime
{
    public static double DeltaTime { get; set; }
}
