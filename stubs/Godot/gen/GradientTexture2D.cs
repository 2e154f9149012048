// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class GradientTexture2D : Texture2D
{
    public void SetGradient(Gradient gradient) => throw new NotImplementedException();
}
