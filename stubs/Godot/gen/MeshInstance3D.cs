// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class MeshInstance3D : GeometryInstance3D
{
    public Mesh Mesh { get; set; }
}
