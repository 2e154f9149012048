// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class SceneTreeTimer : RefCounted
{
    public event Action Timeout;
}
