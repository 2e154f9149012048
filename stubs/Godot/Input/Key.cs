// Stand-in for the Godot engine: key codes (those the game names).
using System;
using System.Collections.Generic;

namespace Godot;

/// <summary>
/// Keys outside this list can't be named here, only cast from a number.
/// </summary>
public enum Key : long
{
    A = 65,
    Back = 4194376,
    C = 67,
    Ctrl = 4194326,
    Down = 4194322,
    E = 69,
    Enter = 4194309,
    Equal = 61,
    Escape = 4194305,
    Key1 = 49,
    Key2 = 50,
    Key3 = 51,
    Key4 = 52,
    Key5 = 53,
    Key6 = 54,
    Key7 = 55,
    Key8 = 56,
    Left = 4194319,
    M = 77,
    None = 0,
    Period = 46,
    Q = 81,
    R = 82,
    Right = 4194321,
    Slash = 47,
    Space = 32,
    T = 84,
    Tab = 4194306,
    Unknown = 8388607,
    Up = 4194320,
    V = 86,
    W = 87,
    X = 88,
    Y = 89,
}
