// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Mesh : Resource
{
    public Material SurfaceGetMaterial(int surfIdx) => throw new NotImplementedException();
    public void SurfaceSetMaterial(int surfIdx, Material material) => throw new NotImplementedException();
}
