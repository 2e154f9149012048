/*
 * Static 2D physics body implementing IClimbable, exposing a settable climbing speed multiplier
 * that defaults to 1.0.
 */
using Godot;

public partial class HouseLadder : StaticBody2D, IClimbable
{
    public float ClimbingSpeedMultiplier { get; set; } = 1.0f;
}
