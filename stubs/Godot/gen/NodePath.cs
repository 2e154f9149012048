// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class NodePath
{
    public NodePath() { }
    public NodePath(string path) { }
    public static implicit operator NodePath(string from) => throw new NotImplementedException();
    public static implicit operator string(NodePath from) => throw new NotImplementedException();
}
