// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Resource : RefCounted
{
    public Resource Duplicate(bool subresources = false) => throw new NotImplementedException();
}
