// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class SceneTree : MainLoop
{
    public Window Root => throw new NotImplementedException();
    public Error ChangeSceneToFile(string path) => throw new NotImplementedException();
    public SceneTreeTimer CreateTimer(double timeSec, bool processAlways = true, bool processInPhysics = false, bool ignoreTimeScale = false) => throw new NotImplementedException();
    public void Quit(int exitCode = 0) => throw new NotImplementedException();
}
