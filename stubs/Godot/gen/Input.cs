// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class Input
{
    public static Input.MouseModeEnum MouseMode { get; set; }
    public static bool IsActionJustPressed(StringName action, bool exactMatch = false) => throw new NotImplementedException();
    public static bool IsActionJustReleased(StringName action, bool exactMatch = false) => throw new NotImplementedException();
    public static bool IsActionPressed(StringName action, bool exactMatch = false) => throw new NotImplementedException();
    public static bool IsMouseButtonPressed(MouseButton button) => throw new NotImplementedException();
    public static void SetCustomMouseCursor(Resource image, Input.CursorShape shape = Input.CursorShape.Arrow, Vector2? hotspot = null) => throw new NotImplementedException();
    public static void SetMouseMode(Input.MouseModeEnum mode) => throw new NotImplementedException();

    public enum CursorShape : long
    {
        Arrow = 0,
        Bdiagsize = 11,
        Busy = 5,
        CanDrop = 7,
        Cross = 3,
        Drag = 6,
        Fdiagsize = 12,
        Forbidden = 8,
        Help = 16,
        Hsize = 10,
        Hsplit = 15,
        Ibeam = 1,
        Move = 13,
        PointingHand = 2,
        Vsize = 9,
        Vsplit = 14,
        Wait = 4,
    }

    public enum MouseModeEnum : long
    {
        Hidden = 1,
        Visible = 0,
    }
}
