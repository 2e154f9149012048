// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class DisplayServer
{
    public static float ScreenGetRefreshRate(int screen = -1) => throw new NotImplementedException();
    public static Rect2I ScreenGetUsableRect(int screen = -1) => throw new NotImplementedException();
    public static DisplayServer.WindowMode WindowGetMode(int windowId = 0) => throw new NotImplementedException();
    public static Vector2I WindowGetSize(int windowId = 0) => throw new NotImplementedException();
    public static void WindowSetMode(DisplayServer.WindowMode mode, int windowId = 0) => throw new NotImplementedException();
    public static void WindowSetPosition(Vector2I position, int windowId = 0) => throw new NotImplementedException();
    public static void WindowSetSize(Vector2I size, int windowId = 0) => throw new NotImplementedException();
    public static void WindowSetVsyncMode(DisplayServer.VSyncMode vsyncMode, int windowId = 0) => throw new NotImplementedException();

    public enum VSyncMode : long
    {
        Adaptive = 2,
        Disabled = 0,
        Enabled = 1,
    }

    public enum WindowMode : long
    {
        ExclusiveFullscreen = 4,
        Fullscreen = 3,
        Windowed = 0,
    }
}
