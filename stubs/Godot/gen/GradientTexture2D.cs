// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class GradientTexture2D : Texture2D
{
    public Gradient Gradient { get; set; }
    public void SetGradient(Gradient gradient) => Gradient = gradient;
}
